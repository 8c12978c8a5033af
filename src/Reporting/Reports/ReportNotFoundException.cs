/*
 * Business exception for a missing report, carrying the ReportNotFound code and the report name as
 * "Name" data.
 */
using System;

namespace Ixtetor.Galralin.Reporting.Reports;

[Serializable]
public class ReportNotFoundException : BusinessException
{
    public ReportNotFoundException(string name) : base(GalralinReportingErrorCodes.Reports.ReportNotFound)
    {
        WithData("Name", name);
    }
}
