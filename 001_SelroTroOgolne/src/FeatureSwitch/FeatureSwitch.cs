/*
 * Reads per-feature on/off flags from a JSON file next to the application and keeps them current
 * while the program runs. The static constructor loads the file once and then starts a file
 * watcher; every write to the file reloads the flags and calls ReInit on each feature already
 * asked about. IsActive<T> builds a feature instance on first request, calls Init, and caches it
 * by name, so all later checks and reloads go through that cache. Temporarily<T> overrides one
 * cached flag until its returned handle is disposed. The flag table, the cache and the reload
 * handler share one lock.
 */
namespace SelroTro.Ogolne.FeatureSwitch
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Newtonsoft.Json;

    public class FeatureSwitch
    {
        /// <summary>
        /// The file is looked up only in the application base directory, for example
        /// C:\App\features.config.json when the program runs from C:\App\.
        /// </summary>
        private const string FeatureSwitchFile = "features.config.json";
        private static FileSystemWatcher Watcher;
        /// <summary>
        /// Each load replaces the whole dictionary rather than editing it, so a failed load leaves
        /// the old table in place.
        /// </summary>
        private static Dictionary<string, bool> _features = new Dictionary<string, bool>();
        /// <summary>
        /// Holds only features that some caller has requested, keyed by derived name; reloads touch
        /// nothing else.
        /// </summary>
        private static readonly Dictionary<string, FeatureEntry> CheckedFeatures = new Dictionary<string, FeatureEntry>();
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Loading must come before watching so the first checks see the file's values; an
        /// exception here is not caught.
        /// </summary>
        static FeatureSwitch()
        {
            LoadFeatures();
            WatchForChanges();
        }

        private static string GetFeaturesFilePath()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FeatureSwitchFile);
        }

        private static string GetFeatureName<T>()
        {
            // Every "Feature" substring is removed and the rest is lowercased, so
            // InvoiceExportFeature becomes "invoiceexport".
            return typeof(T).Name.Replace("Feature", string.Empty).ToLower();
        }

        private static void LoadFeatures()
        {
            string configPath = GetFeaturesFilePath();

            // A missing file leaves the current flags unchanged, which at startup means an empty
            // table and every feature off.
            if (!File.Exists(configPath))
            {
                return;
            }

            var configText = File.ReadAllText(configPath);
            // Keys are lowercased to match GetFeatureName; two keys differing only in case make
            // ToDictionary throw, which a reload catches.
            _features = JsonConvert.DeserializeObject<Dictionary<string, bool>>
                 (configText).ToDictionary(kvp => kvp.Key.ToLower(), kvp => kvp.Value);
        }

        private static void WatchForChanges()
        {
            var configPath = GetFeaturesFilePath();
            var directory = Path.GetDirectoryName(configPath);
            // The watcher fires only for this exact file name and only on last-write changes, plus
            // creation through the Created handler.
            Watcher = new FileSystemWatcher
                          {
                              Path = directory,
                              Filter = FeatureSwitchFile,
                              NotifyFilter = NotifyFilters.LastWrite,
                          };

            // Watcher events come on a thread-pool thread, so reloads and IsActive share a lock.
            Watcher.Changed += ReInitializeFeatures;
            Watcher.Created += ReInitializeFeatures;
            Watcher.EnableRaisingEvents = true;
        }

        private static void ReInitializeFeatures(object source, FileSystemEventArgs args)
        {
            lock (SyncRoot)
            {
                try
                {
                    LoadFeatures();
                }
                catch (Exception)
                {
                    // The file may still be locked or half written; the previous flags stay
                    // until the next change event.
                    return;
                }

                // Every cached feature gets ReInit, even when its flag did not change.
                foreach (var feature in CheckedFeatures)
                {
                    var isActive = IsActive(feature.Key);
                    feature.Value.IsActive = isActive;
                    feature.Value.Feature.ReInit(isActive);
                }
            }
        }

        private static bool IsActive(string feature)
        {
            // A name absent from the file counts as inactive.
            return _features.ContainsKey(feature) && _features[feature];
        }

        public static bool IsActive<T>()
            where T : FeatureBase, new()
        {
            var feature = GetFeatureName<T>();
            lock (SyncRoot)
            {
                // The check and the insert share the lock, so Init runs at most once per name;
                // later calls return the cached flag, which only reloads and temporary overrides
                // change.
                if (!CheckedFeatures.ContainsKey(feature))
                {
                    var featureInstance = new T();

                    bool isActive = IsActive(feature);
                    featureInstance.Init(isActive);
                    CheckedFeatures.Add(
                        feature,
                        new FeatureEntry { Feature = featureInstance, IsActive = isActive });
                }

                return CheckedFeatures[feature].IsActive;
            }
        }

        /// <summary>
        /// After disposal file changes are no longer picked up and the flags stay as last loaded.
        /// </summary>
        public static void Close()
        {
            Watcher.Dispose();
        }

        public static IFeatureManager<TFeature> Temporarily<TFeature>()
            where TFeature : FeatureBase, new()
        {
            return new TemporaryFeatureManager<TFeature>();
        }

        /// <summary>
        /// Overrides one feature's cached flag and returns itself as the handle whose Dispose
        /// restores the flag seen at construction.
        /// </summary>
        private class TemporaryFeatureManager<TFeature> : IFeatureManager<TFeature>, IDisposable
            where TFeature : FeatureBase, new()
        {
            private readonly string _featureName;

            private readonly bool _wasActive;

            public TemporaryFeatureManager()
            {
                this._featureName = GetFeatureName<TFeature>();
                // Calling IsActive here also makes sure the cache entry exists, which ReInit below
                // relies on when it indexes CheckedFeatures.
                this._wasActive = FeatureSwitch.IsActive<TFeature>();
            }

            public IDisposable Activate()
            {
                return this.Change(true);
            }

            public IDisposable Deactivate()
            {
                return this.Change(false);
            }

            public IDisposable Change(bool activate)
            {
                this.ReInit(activate);
                // Returning this lets a using block end the override through Dispose.
                return this;
            }

            public void Dispose()
            {
                // Restores the value captured at construction, even if a file reload changed the
                // flag in the meantime.
                this.ReInit(_wasActive);
            }

            private void ReInit(bool activate)
            {
                lock (SyncRoot)
                {
                    var entry = CheckedFeatures[this._featureName];
                    entry.IsActive = activate;
                    entry.Feature.ReInit(activate);
                }
            }
        }
    }
}
