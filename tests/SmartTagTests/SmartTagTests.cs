/*
 * The smart tag add-in through its own Recognizer and Action, with the host stand-in's token list,
 * recording site and registration calls in Office's place.
 */
namespace SmartTagTests {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Threading;
    using Ixtavio.MlbSmartTag;
    using Microsoft.Win32;
    using NUnit.Framework;
    using SmartTagHost;
    using Action = Ixtavio.MlbSmartTag.Action;

    [TestFixture]
    public class SmartTagTests {
        /// <summary>
        /// The smart tag type: each recognized term carries it, and verbs are looked up under it.
        /// </summary>
        const string Mlb = "urn:schemas-microsoft-com:msdnmag#mlb";

        [Test]
        public void RecognizingTagsEachTeamNameInAnyCaseAndNothingElse() {
            // Positions count from 1: "Cubs" starts at index 4, so 5, and "YANKEES" at 18, so 19,
            // with length 7. "Boston" gets no tag.
            var tags = Host.Recognize("The Cubs beat the YANKEES, astros and sox in Boston").Tags;
            Assert.That(tags, Is.EqualTo(new[] { (Mlb, 5, 4), (Mlb, 19, 7), (Mlb, 28, 6), (Mlb, 39, 3) }));
        }

        [Test]
        public void CaptionsOfTheFourVerbsForSoxAndAnotherTeam() {
            var action = new Action();
            // Verbs are numbered from 1 to VerbCount; each number maps to an ID, and the caption
            // comes from that ID and the tagged text.
            string[] Captions(string text) => Enumerable.Range(1, action.get_VerbCount(Mlb))
                .Select(i => action.get_VerbCaptionFromID2(action.get_VerbID(Mlb, i), "Tests", 1033, null, text, null, null)).ToArray();
            Assert.That(Captions("Sox"), Is.EqualTo(new[] { "MLB///Go to Red Sox website", "MLB///Go to White Sox website", "MLB///Show Standings", "MLB///Show Schedule" }));
            // Only Sox has a second website, so for Cubs verb 2 gives an empty caption.
            Assert.That(Captions("Cubs"), Is.EqualTo(new[] { "MLB///Go to Cubs website", "", "MLB///Show Standings", "MLB///Show Schedule" }));
            Assert.That(action.get_VerbCount("urn:other#type"), Is.EqualTo(0));
        }

        [Test]
        public void InvokingAVerbStartsTheBrowserWithItsAddress() {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string browser = Path.Combine(dir, "iexplore.exe"), log = Path.Combine(dir, "started");
            Directory.CreateDirectory(dir);
            File.WriteAllText(browser, "#!/bin/sh\necho \"$*\" >> '" + log + "'\n");
            Process.Start("chmod", "+x '" + browser + "'").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            new Action().InvokeVerb2(1, "Tests", null, null, "Cubs", null, 1033);
            new Action().InvokeVerb2(1, "Tests", null, null, "Sox", null, 1033);
            // The browser processes run without being waited on, so the test polls up to 50 × 100
            // ms, that is 5 s, for two log lines and sorts them, since they may arrive in either
            // order.
            for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++) Thread.Sleep(100);
            Assert.That(File.ReadAllLines(log).OrderBy(s => s), Is.EqualTo(new[] { "http://www.Cubs.com", "http://www.redsox.com" }));
            Directory.Delete(dir, true);
        }

        [Test]
        public void RegisteringCreatesTheKeyAndUnregisteringRemovesIt() {
            // Each class registers under its own list key in HKEY_CURRENT_USER; the key must exist
            // after registering and be gone after unregistering, so the test leaves none behind.
            foreach (var (type, list) in new[] { (typeof(Recognizer), "Recognizers"), (typeof(Action), "Actions") }) {
                string key = Host.KeyName(type, list);
                Host.RunRegistration(type, typeof(ComRegisterFunctionAttribute));
                Assert.That(Registry.CurrentUser.OpenSubKey(key), Is.Not.Null, key);
                Host.RunRegistration(type, typeof(ComUnregisterFunctionAttribute));
                Assert.That(Registry.CurrentUser.OpenSubKey(key), Is.Null, key);
            }
        }
    }
}
