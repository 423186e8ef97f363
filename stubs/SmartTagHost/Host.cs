/*
 * Stand-in for Office, the host that loads the smart tag add-in; only its part in one run. It splits
 * the text into a one-based token list (Start is the one-based position of a token's first
 * character), calls SmartTagInitialize and Recognize2 with a site that records each committed tag,
 * prints each tag with the captions of the Action's verbs, runs the registration functions as COM
 * registration does and shows the registry keys come and go, and last invokes the verb it is told
 * to, which starts iexplore.exe from the PATH.
 * Usage: SmartTagHost.exe "text" [verb-number tagged-text]
 */
namespace SmartTagHost {
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using Ixtavio.MlbSmartTag;
    using Microsoft.Office.Interop.SmartTag;
    using Microsoft.Win32;
    using Action = Ixtavio.MlbSmartTag.Action;

    public class Token : ISmartTagToken {
        public string Text { get; set; }
        public int Start { get; set; }
        public int Length => Text.Length;
    }

    public class TokenList : List<ISmartTagToken>, ISmartTagTokenList {
        public TokenList(string text) {
            foreach (Match m in Regex.Matches(text, @"\w+")) Add(new Token { Text = m.Value, Start = m.Index + 1 });
        }
        ISmartTagToken ISmartTagTokenList.this[int Index] => this[Index - 1];
    }

    public class Properties : ISmartTagProperties {
    }

    public class Site : ISmartTagRecognizerSite2 {
        public readonly List<(string Type, int Start, int Length)> Tags = new List<(string, int, int)>();
        public ISmartTagProperties GetNewPropertyBag() => new Properties();
        public void CommitSmartTag2(string SmartTagName, int Start, int Length, ISmartTagProperties Properties) {
            Tags.Add((SmartTagName, Start, Length));
        }
    }

    public static class Host {
        public static Site Recognize(string text) {
            var recognizer = new Recognizer();
            var site = new Site();
            recognizer.SmartTagInitialize("SmartTagHost");
            recognizer.Recognize2(text, IF_TYPE.IF_TYPE_PARA, 1033, site, "SmartTagHost", new TokenList(text));
            return site;
        }

        /// <summary>Calls the type's methods marked with the attribute, as COM (un)registration does.</summary>
        public static void RunRegistration(Type type, Type attribute) {
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                if (m.IsDefined(attribute, false)) m.Invoke(null, new object[] { type });
        }

        public static string KeyName(Type type, string list) {
            return "SOFTWARE\\Microsoft\\Office\\Common\\Smart Tag\\" + list + "\\{" + type.GUID.ToString().ToUpper() + "}";
        }

        static void ShowKeys(string step) {
            foreach (string key in new[] { KeyName(typeof(Recognizer), "Recognizers"), KeyName(typeof(Action), "Actions") })
                Console.WriteLine(step + ": HKCU\\" + key + (Registry.CurrentUser.OpenSubKey(key) != null ? " exists" : " is gone"));
        }

        static void Main(string[] args) {
            string text = args[0];
            var action = new Action();
            action.SmartTagInitialize("SmartTagHost");
            foreach (var tag in Recognize(text).Tags) {
                string tagged = text.Substring(tag.Start - 1, tag.Length);
                Console.WriteLine("tag " + tag.Type + " at " + tag.Start + ", length " + tag.Length + ": " + tagged);
                for (int i = 1; i <= action.get_VerbCount(tag.Type); i++) {
                    int verb = action.get_VerbID(tag.Type, i);
                    Console.WriteLine("  verb " + verb + ": " + action.get_VerbCaptionFromID2(verb, "SmartTagHost", 1033, null, tagged, null, null));
                }
            }
            foreach (Type type in new[] { typeof(Recognizer), typeof(Action) }) RunRegistration(type, typeof(ComRegisterFunctionAttribute));
            ShowKeys("registered");
            foreach (Type type in new[] { typeof(Recognizer), typeof(Action) }) RunRegistration(type, typeof(ComUnregisterFunctionAttribute));
            ShowKeys("unregistered");
            if (args.Length > 2) {
                Console.WriteLine("invoking verb " + args[1] + " on " + args[2]);
                action.InvokeVerb2(int.Parse(args[1]), "SmartTagHost", null, new Properties(), args[2], null, 1033);
            }
        }
    }
}
