// A stand-in for the Galralin framework: only what the reporting module calls. GalralinApplication is the host.
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using Ixtetor.Galralin.Features;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Localization.ExceptionHandling;
using Ixtetor.Galralin.Modularity;
using Ixtetor.Galralin.VirtualFileSystem;

namespace Ixtetor.Galralin
{
    public static class Check
    {
        public static T NotNull<T>(T value, string parameterName) => value ?? throw new ArgumentNullException(parameterName);
    }

    /// <summary>
    /// Here the code also becomes Message, whereas the framework's BusinessException passes its
    /// separate message argument, not the code, to Exception.
    /// </summary>
    public class BusinessException(string code) : Exception(code)
    {
        public string Code { get; } = code;

        public BusinessException WithData(string name, object value)
        {
            Data[name] = value;
            return this;
        }
    }

    public class GalralinApplication : IFeatureDefinitionContext
    {
        private readonly ServiceConfigurationContext context = new();
        private readonly List<Type> moduleTypes = [];

        public List<FeatureGroupDefinition> FeatureGroups { get; } = [];

        public GalralinApplication(Type startModuleType)
        {
            Load(startModuleType);
            foreach (var type in moduleTypes.Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes())
                         .Where(t => t.IsSubclassOf(typeof(FeatureDefinitionProvider)) && !t.IsAbstract))
            {
                ((FeatureDefinitionProvider)Activator.CreateInstance(type)!).Define(this);
            }
        }

        private void Load(Type moduleType)
        {
            if (moduleTypes.Contains(moduleType))
            {
                return;
            }

            foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
            {
                Load(dependency);
            }

            var module = (GalralinModule)Activator.CreateInstance(moduleType)!;
            module.ServiceConfigurationContext = context;
            module.ConfigureServices(context);
            moduleTypes.Add(moduleType);
        }

        public FeatureGroupDefinition AddGroup(string name, LocalizableString displayName)
        {
            FeatureGroups.Add(new FeatureGroupDefinition(name, displayName));
            return FeatureGroups[^1];
        }

        public string Localize(LocalizableString text) => Find(text.ResourceType, text.Name) ?? text.Name;

        private string Find(Type resourceType, string name)
        {
            var resource = context.GetOptions<GalralinLocalizationOptions>().Resources[resourceType];
            foreach (var path in resource.VirtualPaths)
            {
                foreach (var assembly in context.GetOptions<GalralinVirtualFileSystemOptions>().FileSets)
                {
                    // Only the default culture's JSON file is read, whereas the framework looks up
                    // the current UI culture first and falls back to the default culture.
                    using var stream = assembly.GetManifestResourceStream($"{path.TrimStart('/')}/{resource.DefaultCultureName}.json");
                    if (stream != null && JsonDocument.Parse(stream).RootElement.GetProperty("texts").TryGetProperty(name, out var value))
                    {
                        return value.GetString();
                    }
                }
            }

            return resource.BaseResourceTypes.Select(t => Find(t, name)).FirstOrDefault(t => t != null);
        }

        public string GetErrorMessage(BusinessException exception)
        {
            // A code namespace with no mapping throws KeyNotFoundException here, whereas the
            // framework leaves that exception's message unlocalized.
            var resourceType = context.GetOptions<GalralinExceptionLocalizationOptions>().CodeNamespaces[exception.Code.Split(':')[0]];
            return exception.Data.Keys.Cast<object>().Aggregate(Localize(new LocalizableString(resourceType, exception.Code)),
                (message, key) => message.Replace($"{{{key}}}", $"{exception.Data[key]}"));
        }
    }
}

namespace Ixtetor.Galralin.Modularity
{
    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }

    public class ServiceConfigurationContext
    {
        private readonly Dictionary<Type, object> options = [];

        public T GetOptions<T>() where T : new() => (T)(options.TryGetValue(typeof(T), out var value) ? value : options[typeof(T)] = new T());
    }

    public abstract class GalralinModule
    {
        public ServiceConfigurationContext ServiceConfigurationContext { get; set; }

        public virtual void ConfigureServices(ServiceConfigurationContext context)
        {
        }

        /// <summary>
        /// The delegate runs at once on the one options instance the context holds, whereas the
        /// framework's Configure only registers it to run when the options are resolved.
        /// </summary>
        protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : new()
            => configureOptions(ServiceConfigurationContext.GetOptions<TOptions>());
    }
}

namespace Ixtetor.Galralin.Domain
{
    public class GalralinDddDomainSharedModule : Modularity.GalralinModule;
}

namespace Ixtetor.Galralin.GlobalFeatures
{
    public class GalralinGlobalFeaturesModule : Modularity.GalralinModule;

    public class GlobalFeatureNameAttribute(string name) : Attribute
    {
        public string Name { get; } = name;

        internal static string Of(Type featureType) => featureType.GetCustomAttribute<GlobalFeatureNameAttribute>()!.Name;
    }

    public class GlobalFeatureManager
    {
        public static GlobalFeatureManager Instance { get; } = new();

        internal readonly HashSet<string> EnabledFeatures = [];

        public GlobalModuleFeaturesDictionary Modules => field ??= new GlobalModuleFeaturesDictionary(this);

        public bool IsEnabled<TFeature>() where TFeature : GlobalFeature
            => EnabledFeatures.Contains(GlobalFeatureNameAttribute.Of(typeof(TFeature)));
    }

    public class GlobalModuleFeaturesDictionary(GlobalFeatureManager featureManager) : ConcurrentDictionary<string, GlobalModuleFeatures>
    {
        public GlobalFeatureManager FeatureManager { get; } = featureManager;
    }

    public abstract class GlobalModuleFeatures(GlobalFeatureManager featureManager)
    {
        private readonly Dictionary<Type, GlobalFeature> features = [];

        public GlobalFeatureManager FeatureManager { get; } = featureManager;

        protected void AddFeature(GlobalFeature feature) => features[feature.GetType()] = feature;

        protected T GetFeature<T>() where T : GlobalFeature => (T)features[typeof(T)];
    }

    public abstract class GlobalFeature(GlobalModuleFeatures module)
    {
        public void Enable() => module.FeatureManager.EnabledFeatures.Add(GlobalFeatureNameAttribute.Of(GetType()));
    }
}

namespace Ixtetor.Galralin.Features
{
    public class GalralinFeaturesModule : Modularity.GalralinModule;

    public abstract class FeatureDefinitionProvider
    {
        public abstract void Define(IFeatureDefinitionContext context);
    }

    public interface IFeatureDefinitionContext
    {
        FeatureGroupDefinition AddGroup(string name, LocalizableString displayName);
    }

    public record FeatureDefinition(string Name, string DefaultValue, LocalizableString DisplayName, LocalizableString Description);

    public record FeatureGroupDefinition(string Name, LocalizableString DisplayName)
    {
        public List<FeatureDefinition> Features { get; } = [];

        /// <summary>
        /// Only the name, default value and the two texts are kept, and nothing is returned,
        /// whereas the framework stores valueType, isVisibleToClients and isAvailableToHost on the
        /// definition it returns.
        /// </summary>
        public void AddFeature(string name, string defaultValue, LocalizableString displayName, LocalizableString description,
            object valueType, bool isVisibleToClients, bool isAvailableToHost)
            => Features.Add(new FeatureDefinition(name, defaultValue, displayName, description));
    }
}

namespace Ixtetor.Galralin.Validation
{
    public class GalralinValidationModule : Modularity.GalralinModule
    {
        public override void ConfigureServices(Modularity.ServiceConfigurationContext context)
        {
            Configure<VirtualFileSystem.GalralinVirtualFileSystemOptions>(options => options.FileSets.AddEmbedded<GalralinValidationModule>());
            Configure<Galralin.Localization.GalralinLocalizationOptions>(options =>
                options.Resources.Add<Localization.GalralinValidationResource>("en").AddVirtualJson("/Localization/Validation"));
        }
    }
}

namespace Ixtetor.Galralin.Validation.StringValues
{
    public class ToggleStringValueType;
}

namespace Ixtetor.Galralin.Validation.Localization
{
    public class GalralinValidationResource;
}

namespace Ixtetor.Galralin.Localization
{
    public class LocalizationResourceNameAttribute(string name) : Attribute
    {
        public string Name { get; } = name;
    }

    public record LocalizableString(Type ResourceType, string Name)
    {
        public static LocalizableString Create<TResource>(string name) => new(typeof(TResource), name);
    }

    public record LocalizationResource(string DefaultCultureName)
    {
        public List<Type> BaseResourceTypes { get; } = [];

        public List<string> VirtualPaths { get; } = [];

        public LocalizationResource AddBaseTypes(params Type[] types)
        {
            BaseResourceTypes.AddRange(types);
            return this;
        }

        public LocalizationResource AddVirtualJson(string virtualPath)
        {
            VirtualPaths.Add(virtualPath);
            return this;
        }
    }

    public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
    {
        public LocalizationResource Add<TResource>(string defaultCultureName) => this[typeof(TResource)] = new LocalizationResource(defaultCultureName);
    }

    public class GalralinLocalizationOptions
    {
        public LocalizationResourceDictionary Resources { get; } = [];
    }
}

namespace Ixtetor.Galralin.Localization.ExceptionHandling
{
    public class GalralinExceptionLocalizationOptions
    {
        public Dictionary<string, Type> CodeNamespaces { get; } = [];

        public void MapCodeNamespace(string errorCodeNamespace, Type type) => CodeNamespaces[errorCodeNamespace] = type;
    }
}

namespace Ixtetor.Galralin.VirtualFileSystem
{
    public class VirtualFileSetList : List<Assembly>
    {
        public void AddEmbedded<T>() => Add(typeof(T).Assembly);
    }

    public class GalralinVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = [];
    }
}
