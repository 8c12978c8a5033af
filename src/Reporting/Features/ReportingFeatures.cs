// ReSharper disable once CheckNamespace
namespace Ixtetor.Galralin.Reporting.Features;

public static class ReportingFeatures
{
    /// <summary>
    /// Name of the group the definition provider creates.
    /// </summary>
    public const string GroupName = "GalralinReporting";

    /// <summary>
    /// Name of the report-design toggle, prefixed with the group name.
    /// </summary>
    public const string ReportDesignEnable = "GalralinReporting.ReportDesignEnable";
}
