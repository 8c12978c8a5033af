/*
 * Global feature set for the reporting module, keyed by ModuleName, holding one ReportDesign
 * feature that the constructor adds and the ReportDesign property returns.
 */
using Ixtetor.Galralin.GlobalFeatures;

namespace Ixtetor.Galralin.Reporting.GlobalFeatures
{
    public class GlobalReportingFeatures : GlobalModuleFeatures
    {
        public const string ModuleName = "GalralinReporting";

        public ReportDesignFeature ReportDesign => GetFeature<ReportDesignFeature>();

        public GlobalReportingFeatures(GlobalFeatureManager featureManager) : base(featureManager)
        {
            AddFeature(new ReportDesignFeature(this));
        }
    }
}
