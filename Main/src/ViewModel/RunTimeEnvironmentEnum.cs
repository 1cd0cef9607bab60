namespace Main.ViewModel
{
    /// <summary>
    /// Chosen on the command line (/sandbox, /qa); Production when none is given.
    /// </summary>
    public enum RunTimeEnvironmentEnum
    {
        Production,
        Sandbox,
        QA,
        Test
    }
}
