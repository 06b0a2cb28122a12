namespace TelsaTor
{
    /// <summary>
    /// The Infor interface settings: PDC_GLOB INFOR_URL_BASE, INFOR_USER, INFOR_PASSWORD.
    /// </summary>
    public class INFORModule : GlobSettingsModule
    {
        public INFORModule(string Cs) : base(Cs, "INFOR", "INFOR API Settings")
        {
        }
    }
}
