/*
 * Module that sets up the reporting module's embedded files, localization texts and error-code
 * mapping. It depends on the core, validation, DDD domain-shared, global-features and features
 * modules.
 */
using Ixtetor.Galralin.Domain;
using Ixtetor.Galralin.Features;
using Ixtetor.Galralin.GlobalFeatures;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Localization.ExceptionHandling;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.Validation;
using Ixtetor.Galralin.Validation.Localization;
using Ixtetor.Galralin.VirtualFileSystem;
using Ixtetor.Galralin.Reporting.Localization;

namespace Ixtetor.Galralin.Reporting
{
    [DependsOn(
        typeof(GalralinReportingCoreModule),
        typeof(GalralinValidationModule),
        typeof(GalralinDddDomainSharedModule),
        typeof(GalralinGlobalFeaturesModule),
        typeof(GalralinFeaturesModule)
        )]
    public class GalralinReportingDomainSharedModule : GalralinModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            // This assembly's embedded files are added here so that AddVirtualJson below can read
            // the /Localization/GalralinReporting JSON files.
            Configure<GalralinVirtualFileSystemOptions>(options =>
            {
                options.FileSets.AddEmbedded<GalralinReportingDomainSharedModule>();
            });

            Configure<GalralinLocalizationOptions>(options =>
            {
                // Registers the resource with "en" as its default culture and adds the validation
                // resource as its base type.
                options.Resources.Add<GalralinReportingResource>("en").AddBaseTypes(typeof(GalralinValidationResource))
                    .AddVirtualJson("/Localization/GalralinReporting");
            });

            Configure<GalralinExceptionLocalizationOptions>(options =>
            {
                // Error codes starting with "GalralinReporting" take their messages from this
                // resource; the prefix must match GalralinReportingErrorCodes.
                options.MapCodeNamespace("GalralinReporting", typeof(GalralinReportingResource));
            });
        }
    }
}
