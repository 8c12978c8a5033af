/*
 * Empty marker type naming the reporting localization resource "GalralinReporting".
 */
using Ixtetor.Galralin.Localization;

namespace Ixtetor.Galralin.Reporting.Localization;

[LocalizationResourceName("GalralinReporting")]
public class GalralinReportingResource
{
}
