namespace SharedUtilitiesManaged {
    
    
    /// <summary>
    /// X, Y and Z map to zero, one and two, as in CoordT.
    /// </summary>
    public enum AxisT {
        Z = 2,
        Y = 1,
        X = 0,
    }
}
