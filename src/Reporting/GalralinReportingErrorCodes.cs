// ReSharper disable once CheckNamespace

namespace Ixtetor.Galralin.Reporting;

public static class GalralinReportingErrorCodes
{
    public static class Reports
    {
        /// <summary>
        /// The "GalralinReporting" prefix routes this code to the reporting resource.
        /// </summary>
        public const string ReportNotFound = "GalralinReporting:Report:0001";
    }
}
