/*
 * Extension methods that give access to the reporting module's global feature set through the
 * shared module dictionary, creating it under GlobalReportingFeatures.ModuleName when it is
 * absent.
 */
using System;
using Ixtetor.Galralin.Reporting.GlobalFeatures;

// ReSharper disable once CheckNamespace
namespace Ixtetor.Galralin.GlobalFeatures;

public static class GlobalModuleFeaturesDictionaryReportingExtensions
{
    public static GlobalReportingFeatures Reporting(this GlobalModuleFeaturesDictionary modules)
    {
        Check.NotNull(modules, nameof(modules));

        // The `as` cast returns null if that key already holds an entry of another type.
        return modules.GetOrAdd(
            GlobalReportingFeatures.ModuleName,
            _ => new GlobalReportingFeatures(modules.FeatureManager)
        ) as GlobalReportingFeatures;
    }

    public static GlobalModuleFeaturesDictionary Reporting(
        this GlobalModuleFeaturesDictionary modules,
        Action<GlobalReportingFeatures> configureAction)
    {
        Check.NotNull(configureAction, nameof(configureAction));

        // Configures the same instance the parameterless overload returns, then returns the
        // dictionary so calls can be chained.
        configureAction(modules.Reporting());

        return modules;
    }
}
