// Stand-in for the maker's shared framework (can't be had): the remote model, its modules and settings.
// The model server's stand-in reads model.json from the working directory.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using Common.Model;

namespace Common.Model
{
    /// <summary>The registered defaults, overridden by the downloaded values.</summary>
    public class ModelDescription
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void AddDescription(string key, object value) => values[key] = value;

        public int GetInt(string key, int fallback = 0) => Get(key, fallback);
        public float GetFloat(string key, float fallback = 0f) => Get(key, fallback);
        public string GetString(string key, string fallback = "") => Get(key, fallback);

        T Get<T>(string key, T fallback) =>
            values.TryGetValue(key, out var v) ? (T)System.Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture) : fallback;
    }
}

namespace Common.Managers
{
    public abstract class ModelModule
    {
        public ModelDescription settings { get; internal set; }
        public abstract void FillModelDescription(ModelDescription descriptions);
        public abstract void OnModelDownloaded();
    }

    public abstract class AbstractModelManager : Manager
    {
        protected abstract int modelVersion { get; }
        protected abstract List<ModelModule> ConstructModelModules();

        void Awake()
        {
            var model = new ModelDescription();
            var modules = ConstructModelModules();
            foreach (var module in modules)
            {
                module.settings = model;
                module.FillModelDescription(model);
            }
            if (!File.Exists("model.json"))
                return;
            var downloaded = JsonDocument.Parse(File.ReadAllText("model.json")).RootElement;
            if (downloaded.GetProperty("version").GetInt32() != modelVersion)
                return;
            foreach (var value in downloaded.GetProperty("values").EnumerateObject())
                model.values[value.Name] = value.Value.ValueKind == JsonValueKind.String ? value.Value.GetString() : value.Value.GetDouble();
            foreach (var module in modules)
                module.OnModelDownloaded();
        }
    }

    public class SeeOtherGamesModule : ModelModule
    {
        public override void FillModelDescription(ModelDescription descriptions)
        {
            descriptions.AddDescription("sog.enabled", 0);
            descriptions.AddDescription("sog.url", "");
        }

        public override void OnModelDownloaded() { }
        public bool IsSOGEnabled() => settings.GetInt("sog.enabled") == 1;
        public string GetSOGURL() => settings.GetString("sog.url");
    }

    // No job of the game reads these modules, and their services are not rebuilt: they register nothing.
    public class IOSAppURLModule : ModelModule
    {
        public override void FillModelDescription(ModelDescription descriptions) { }
        public override void OnModelDownloaded() { }
    }

    public class AdsFreeModule : ModelModule
    {
        public override void FillModelDescription(ModelDescription descriptions) { }
        public override void OnModelDownloaded() { }
    }

    public class TimeBasedRateUsReminderModule : ModelModule
    {
        public override void FillModelDescription(ModelDescription descriptions) { }
        public override void OnModelDownloaded() { }
    }

    public class TapjoyPlacementsModule : ModelModule
    {
        public TapjoyPlacementsModule(string[] placements) { }
        public override void FillModelDescription(ModelDescription descriptions) { }
        public override void OnModelDownloaded() { }
    }
}
