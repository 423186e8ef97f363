/*
 * Finds baseball team names in document text and marks each one as a smart tag of the type whose
 * verbs the action class provides. SmartTagInitialize fills the term list, and Recognize2, which
 * depends on that list, walks the host's tokens and commits a tag over each token that matches a
 * term. The static register functions add and remove the per-user registry key by which Office
 * loads the recognizer.
 */
namespace Ixtavio.MlbSmartTag {
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Interop.SmartTag;
    using Microsoft.Win32;
    
    [ComVisible(true)]
    [ProgId("MlbSmartTag.Recognizer")]
    [Guid("90D62E8D-79E3-4197-907F-BF3EC133698D")]
    public class Recognizer : ISmartTagRecognizer2, ISmartTagRecognizer {
        
        private static readonly string clsId = "90D62E8D-79E3-4197-907F-BF3EC133698D";
        
        /// <summary>
        /// Named after the same value as clsId and the Guid attribute, which must stay in step.
        /// </summary>
        private static readonly string recognizersKey = "SOFTWARE\\Microsoft\\Office\\Common\\Smart Tag\\Recognizers\\{" + clsId + "}";
        
        /// <summary>
        /// Null until SmartTagInitialize runs, and Recognize2 reads it without a check.
        /// </summary>
        private string[] terms;
        
        private int termCount;
        
        [ComRegisterFunction()]
        public static void RegisterFunction(Type type) {
            RegistryKey rk = Registry.CurrentUser;
            rk = rk.CreateSubKey(recognizersKey);
            rk.SetValue(null, string.Empty);
            rk.Close();
        }
        
        /// <summary>
        /// DeleteSubKey throws when the key is absent.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type type) {
            RegistryKey rk = Registry.CurrentUser;
            rk.DeleteSubKey(recognizersKey);
        }
        
        /// <summary>
        /// Ignores Text and works on the tokens; the list is one-based, hence x running from 1 to
        /// Count inclusive. Both sides are lowercased, so "YANKEES" or "yankees" matches "Yankees".
        /// Because the terms are distinct, a token gets at most one tag, committed over its start
        /// and length with an empty property bag.
        /// </summary>
        public void Recognize2(string Text, IF_TYPE DataType, int LocaleID, ISmartTagRecognizerSite2 RecognizerSite2, string ApplicationName, ISmartTagTokenList TokenList) {
            for (int x = 1; (x <= TokenList.Count); x = (x + 1)) {
                ISmartTagToken tok = TokenList[x];
                foreach (string term in terms) {
                    if ((tok.Text.ToLower() == term.ToLower())) {
                        ISmartTagProperties SmartTagProperties;
                        SmartTagProperties = RecognizerSite2.GetNewPropertyBag();
                        // This type name must match the action's get_SmartTagName and
                        // get_VerbCount check so that the four verbs appear on the tag.
                        RecognizerSite2.CommitSmartTag2("urn:schemas-microsoft-com:msdnmag#mlb", tok.Start, tok.Length, SmartTagProperties);
                    }
                }
            }
        }
        
        public void DisplayPropertyPage(int SmartTagID, int LocaleID) {
        }
        
        public bool get_PropertyPage(int SmartTagID, int LocaleID) {
            return false;
        }
        
        public void SmartTagInitialize(string ApplicationName) {
            // "Sox" stands for both Sox teams, and the action class offers both websites for it.
            this.terms = new string[] {
                    "Cubs",
                    "Cardinals",
                    "Astros",
                    "Yankees",
                    "Pirates",
                    "Angels",
                    "Sox"};
            this.termCount = this.terms.Length;
        }
        
        /// <summary>
        /// Left empty, so hosts that call only the version-1 method get no tags.
        /// </summary>
        void ISmartTagRecognizer.Recognize(string Text, IF_TYPE DataType, int LocaleID, ISmartTagRecognizerSite RecognizerSite) {
        }
        
        public string get_SmartTagName(int SmartTagID) {
            return "urn:schemas-microsoft-com:msdnmag#mlb";
        }
        
        public string get_Desc(int LocaleID) {
            return "Finds MLB Team Names";
        }
        
        public int SmartTagCount {
            get {
                return 1;
            }
        }
        
        public string get_SmartTagDownloadURL(int SmartTagID) {
            return "http://ixtavio.microsoft.com/msdnmag";
        }
        
        public string get_Name(int LocaleID) {
            return "Major League Baseball Team Name Recognizer";
        }
        
        public string ProgId {
            get {
                return "MlbSmartTag.Recognizer";
            }
        }
    }
}
