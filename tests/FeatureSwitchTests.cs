/*
 * Tests feature switches that read their state from a JSON file. The class fixture writes the file
 * once before any test in the class runs. On disposal it closes the switch and deletes the file.
 * Two of the FeatureBase subclasses record in static fields the value passed to Init or to ReInit,
 * so a test can tell a first read from a later change of state. The tests expect a type's name
 * without its Feature suffix to match a key regardless of letter case, and a missing key to read
 * as inactive. They also expect Temporarily to revert on dispose and a rewritten file to be picked
 * up.
 */
using System;
using System.IO;
using System.Threading;
using SelroTro.Ogolne.FeatureSwitch;
using Xunit;

namespace SelroTro.Tests
{
    public class CennikFeature : FeatureBase
    {
        /// <summary>
        /// Set only by Init, so after the first check it holds the value the switch started this
        /// feature with; it stays null until then.
        /// </summary>
        public static bool? Poczatek;
        public override void Init(bool isActive) => Poczatek = isActive;
        public override void ReInit(bool isActive) { }
    }

    public class RabatyFeature : FeatureBase
    {
        /// <summary>
        /// Set only by ReInit, so the temporary-switch test can see the value passed on each change
        /// of state, both on entry and on dispose.
        /// </summary>
        public static bool? Zmiana;
        public override void Init(bool isActive) { }
        public override void ReInit(bool isActive) => Zmiana = isActive;
    }

    public class NowyWydrukFeature : FeatureBase
    {
        public override void Init(bool isActive) { }
        public override void ReInit(bool isActive) { }
    }

    public class BrakWPlikuFeature : FeatureBase
    {
        public override void Init(bool isActive) { }
        public override void ReInit(bool isActive) { }
    }

    /// <summary>
    /// FeatureSwitch reads features.config.json from the application base folder (under
    /// -noappdomain the runner's), so the file is written there before the first check and
    /// removed afterwards.
    /// </summary>
    public class FeatureSwitchPlik : IDisposable
    {
        public static readonly string Sciezka = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "features.config.json");

        public FeatureSwitchPlik()
        {
            File.WriteAllText(Sciezka, "{ \"Cennik\": true, \"RABATY\": false, \"nowywydruk\": false }");
        }

        public void Dispose()
        {
            FeatureSwitch.Close();
            File.Delete(Sciezka);
        }
    }

    public class FeatureSwitchTests : IClassFixture<FeatureSwitchPlik>
    {
        [Fact]
        public void IsActive_WedlugPliku_NazwaTypuBezFeatureBezWielkosciLiter()
        {
            Assert.True(FeatureSwitch.IsActive<CennikFeature>());
            Assert.True(CennikFeature.Poczatek);
            // Goes through FeatureSwitchAdapter instead of the static class, so both paths are
            // expected to give the same answer.
            Assert.False(new FeatureSwitchAdapter().IsActive<RabatyFeature>());
            // This type has no key in the file and is expected to read as inactive rather than
            // fail.
            Assert.False(FeatureSwitch.IsActive<BrakWPlikuFeature>());
        }

        [Fact]
        public void Temporarily_ZmieniaStanDoDispose()
        {
            using (FeatureSwitch.Temporarily<RabatyFeature>().Activate())
            {
                Assert.True(FeatureSwitch.IsActive<RabatyFeature>());
                Assert.True(RabatyFeature.Zmiana);
            }
            Assert.False(FeatureSwitch.IsActive<RabatyFeature>());
            Assert.False(RabatyFeature.Zmiana);
        }

        [Fact]
        public void ZmianaPliku_PrzeladowujeSprawdzoneFunkcje()
        {
            // The first read gives false, matching the "nowywydruk": false key written by the
            // fixture.
            Assert.False(FeatureSwitch.IsActive<NowyWydrukFeature>());

            File.WriteAllText(FeatureSwitchPlik.Sciezka, "{ \"Cennik\": true, \"RABATY\": false, \"nowywydruk\": true }");

            for (int i = 0; i < 100 && !FeatureSwitch.IsActive<NowyWydrukFeature>(); i++)
                Thread.Sleep(100);
            Assert.True(FeatureSwitch.IsActive<NowyWydrukFeature>());
        }
    }
}
