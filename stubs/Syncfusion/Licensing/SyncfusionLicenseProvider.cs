// Stand-in for Syncfusion.Licensing, which the package registry does not serve.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// Validates no key and accepts none: the licence check stays in force, so every workbook
        /// saved through the XlsIO stand-in is marked unlicensed.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
