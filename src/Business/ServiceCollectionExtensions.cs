/*
 * Registers the spreadsheet library licence and adds the FAQ import/export service to dependency
 * injection as scoped, so each scope resolves its own instance.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using GALREVAN.Dictionary.FaQs.Business;
using Syncfusion.Licensing;

namespace GALREVAN.Dictionary.Business
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterDictionaryImportExportComponents(
            this IServiceCollection services,
            IConfiguration configuration)
        {
            // The licence is registered here, at service registration, before any export creates
            // an ExcelEngine.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            services.AddScoped<IFaQImportExportService, FaQImportExportService>();
            return services;
        }
    }
}
