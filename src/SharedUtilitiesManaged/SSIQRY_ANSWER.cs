namespace SharedUtilitiesManaged {
    
    
    /// <summary>
    /// The user's answer to a query; zero, no, is the default.
    /// </summary>
    public enum SSIQRY_ANSWER {
        YES = 1,
        NO = 0,
    }
}
