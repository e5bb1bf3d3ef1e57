namespace SharedUtilitiesManaged {
    
    
    /// <summary>
    /// How serious a message shown to the user is; zero, information, is the default.
    /// </summary>
    public enum SSIMSG_SEVERITY {
        ERROR = 2,
        WARNING = 1,
        INFORMATION = 0,
    }
}
