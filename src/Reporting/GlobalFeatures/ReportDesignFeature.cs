/*
 * Global feature that switches report design on or off; the internal constructor keeps other
 * assemblies from creating it.
 */
using Ixtetor.Galralin.GlobalFeatures;

namespace Ixtetor.Galralin.Reporting.GlobalFeatures
{
    [GlobalFeatureName(Name)]
    public class ReportDesignFeature : GlobalFeature
    {
        public const string Name = "GalralinReporting.ReportDesign";
        
        internal ReportDesignFeature(GlobalReportingFeatures reporting)
            : base(reporting)
        {
        }
    }
}
