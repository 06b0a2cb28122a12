namespace TelsaTor
{
    /// <summary>
    /// The Acuity interface settings: PDC_GLOB ACUITY_URL_BASE, ACUITY_USER, ACUITY_PASSWORD.
    /// </summary>
    public class AcuityModule : GlobSettingsModule
    {
        public AcuityModule(string Cs) : base(Cs, "ACUITY", "Acuity API Settings")
        {
        }
    }
}
