// Replacement of the maker's game library (TLPGame), written from this project's callers with only
// the members they call. Ads and analytics stand in for outside services and print one line a
// call; the library's own GUI overlay is not rebuilt, so OnGUI draws nothing. The configuration
// is read for real from the JSON file that TLPGAME_CONFIG names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using com.tinylabproductions.TLPLib.Functional;
using com.tinylabproductions.TLPLib.Logger;
using UnityEngine;

namespace com.tinylabproductions.TLPGame {
    public class TLPGame {
        public static TLPGame instance = new TLPGame();

        public readonly Analytics analytics = new Analytics();
        public readonly Future<Ads> ads = new Future<Ads>(F.some(new Ads()));

        /// <summary>Never succeeds when there is no file, as when the config server can't be reached.</summary>
        public readonly Future<TLPConfig> configuration;

        public TLPGame() {
            var config = F.none<TLPConfig>();
            var path = Environment.GetEnvironmentVariable("TLPGAME_CONFIG");
            if (File.Exists(path)) {
                try {
                    config = F.some(new TLPConfig(new Config(JsonSerializer.Deserialize<JsonElement>(File.ReadAllText(path)))));
                } catch (JsonException e) {
                    Log.error(e);
                }
            }
            configuration = new Future<TLPConfig>(config);
        }

        public static bool ESCPressed { get { return Input.GetKeyDown(KeyCode.Escape); } }

        public static void OnGUI() { }
    }

    public class Analytics {
        public void Event(string category, string action, string label, int value, params object[] extras) {
            Console.WriteLine("analytics: " + category + " / " + action + " / " + label + " / " + value);
        }
    }

    public class Ads {
        public void showStartInterstitial() { print("showStartInterstitial"); }
        public void showInterstitial() { print("showInterstitial"); }
        public void showQuitInterstitial() { print("showQuitInterstitial"); }
        public void showBanner() { print("showBanner"); }
        public void hideBanner() { print("hideBanner"); }
        public void startMidgameInterstitials() { print("startMidgameInterstitials"); }
        public void stopMidgameInterstitials() { print("stopMidgameInterstitials"); }

        static void print(string name) { Console.WriteLine("ads: " + name); }
    }

    public class TLPConfig {
        public readonly Config underlying;
        public readonly Links links;

        public TLPConfig(Config underlying) {
            this.underlying = underlying;
            links = new Links {
                noAds = underlying.link("links.no-ads"),
                rate = underlying.link("links.rate"),
                moreGames = underlying.link("links.more-games")
            };
        }

        public class Links {
            public Option<string> noAds, rate, moreGames;
        }
    }

    /// <summary>Values by a path of dotted keys; a missing or mistyped key throws.</summary>
    public class Config {
        readonly JsonElement root;

        public Config(JsonElement root) { this.root = root; }

        public bool getBool(string path) { return get(path).GetBoolean(); }
        public float getFloat(string path) { return get(path).GetSingle(); }

        public Config getSubConfig(string path) {
            var found = get(path);
            if (found.ValueKind != JsonValueKind.Object) throw new InvalidOperationException(path + " is not a config");
            return new Config(found);
        }

        JsonElement get(string path) {
            var at = root;
            foreach (var key in path.Split('.')) {
                if (at.ValueKind != JsonValueKind.Object || !at.TryGetProperty(key, out var next)) throw new KeyNotFoundException(path);
                at = next;
            }
            return at;
        }

        internal Option<string> link(string path) {
            var result = F.none<string>();
            F.doTry(() => result = F.some(get(path).GetString()));
            return result;
        }
    }
}
