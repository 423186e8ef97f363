/*
 * Supplies the menu actions for the baseball smart tag type that the recognizer commits. Office
 * asks get_VerbCount how many verbs there are, maps each index to an ID through get_VerbID,
 * fetches captions from get_VerbCaptionFromID2, and on a click calls InvokeVerb2 with the same ID
 * and the marked text, which starts the browser on the matching address. The static register
 * functions add and remove the per-user registry key by which Office discovers the class, and the
 * class holds no instance state.
 */
namespace Ixtavio.MlbSmartTag {
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Microsoft.Office.Interop.SmartTag;
    using Microsoft.Win32;
    
    [Guid("63CB4201-3387-47c3-B0B2-0CCF56BB892D")]
    [ProgId("MlbSmartTag.Action")]
    [ComVisible(true)]
    public class Action : ISmartTagAction2, ISmartTagAction {
        
        /// <summary>
        /// Must stay identical to the Guid attribute, because the registry key below is named after
        /// it and Office uses that key to find and create this class.
        /// </summary>
        private static readonly string clsId = "63CB4201-3387-47c3-B0B2-0CCF56BB892D";
        
        private static readonly string actionsKey = "SOFTWARE\\Microsoft\\Office\\Common\\Smart Tag\\Actions\\{" + clsId + "}";
        
        /// <summary>
        /// Runs when the assembly is registered for COM; CreateSubKey opens the key if it already
        /// exists, so registering twice does not fail, and the empty default value just gives the
        /// key a value.
        /// </summary>
        [ComRegisterFunction()]
        public static void RegisterFunction(Type type) {
            RegistryKey rk = Registry.CurrentUser;
            rk = rk.CreateSubKey(actionsKey);
            rk.SetValue(null, string.Empty);
            rk.Close();
        }
        
        /// <summary>
        /// DeleteSubKey throws when the key is absent, so unregistering without an earlier
        /// registration raises an exception.
        /// </summary>
        [ComUnregisterFunction()]
        public static void UnregisterFunction(Type type) {
            RegistryKey rk = Registry.CurrentUser;
            rk.DeleteSubKey(actionsKey);
        }
        
        public bool get_ShowSmartTagIndicator(int VerbID, string ApplicationName, int LocaleID) {
            return true;
        }
        
        public bool get_IsCaptionDynamic(int VerbID, string ApplicationName, int LocaleID) {
            return true;
        }
        
        /// <summary>
        /// IDs 1 to 4 come straight from get_VerbID, and the text before /// names a submenu, so
        /// all four verbs appear under one cascading entry. The match on "Sox" is exact and
        /// case-sensitive: "Sox" gets a Red Sox caption for verb 1 and a White Sox caption for verb
        /// 2, while other text such as "Cubs" yields "Go to Cubs website" for verb 1 and an empty
        /// caption for verb 2.
        /// </summary>
        public string get_VerbCaptionFromID2(int VerbID, string ApplicationName, int LocaleID, ISmartTagProperties Properties, string Text, string Xml, object Target) {
            string retVal = string.Empty;
            switch (VerbID) {
                case 1:
                    if ((Text == "Sox")) {
                        retVal = "MLB///Go to Red Sox website";
                    }
                    else {
                        retVal = string.Format("MLB///Go to {0} website", Text);
                    }
                    break;
                case 2:
                    if ((Text == "Sox")) {
                        retVal = "MLB///Go to White Sox website";
                    }
                    break;
                case 3:
                    retVal = "MLB///Show Standings";
                    break;
                case 4:
                    retVal = "MLB///Show Schedule";
                    break;
            }
            return retVal;
        }
        
        /// <summary>
        /// Passes the address as the argument to the browser executable; for verb 1 the marked text
        /// becomes the middle part of a www host name, so "Cubs" is placed between the prefix and
        /// the suffix unchanged.
        /// </summary>
        public void InvokeVerb2(int VerbID, string ApplicationName, object Target, ISmartTagProperties Properties, string Text, string Xml, int LocaleID) {
            ProcessStartInfo psi = new ProcessStartInfo("iexplore.exe");
            switch (VerbID) {
                case 1:
                    if ((Text == "Sox")) {
                        psi.Arguments = "http://www.redsox.com";
                    }
                    else {
                        psi.Arguments = string.Format("http://www.{0}.com", Text);
                    }
                    break;
                case 2:
                    psi.Arguments = "http://www.whitesox.com";
                    break;
                case 3:
                    psi.Arguments = "http://msn.foxsports.com/mlb/standings";
                    break;
                case 4:
                    psi.Arguments = "http://msn.foxsports.com/mlb/schedule";
                    break;
            }
            // Arguments reads as empty until it is set, so an ID outside 1 to 4 starts no process.
            if ((psi.Arguments != string.Empty)) {
                Process.Start(psi);
            }
        }
        
        public void SmartTagInitialize(string ApplicationName) {
        }
        
        public string get_SmartTagCaption(int SmartTagID, int LocaleID) {
            return "MLB SmartTag";
        }
        
        /// <summary>
        /// Must equal the type name the recognizer commits, otherwise these verbs would not attach
        /// to recognized names.
        /// </summary>
        public string get_SmartTagName(int SmartTagID) {
            return "urn:schemas-microsoft-com:msdnmag#mlb";
        }
        
        /// <summary>
        /// The count of 4 has to match the four cases handled in the caption and invoke methods;
        /// any other smart tag type gets no verbs.
        /// </summary>
        public int get_VerbCount(string SmartTagName) {
            if ((SmartTagName == "urn:schemas-microsoft-com:msdnmag#mlb")) {
                return 4;
            }
            else {
                return 0;
            }
        }
        
        public string get_Desc(int LocaleID) {
            return "Provides Actions for MLB Smart Tag";
        }
        
        public int SmartTagCount {
            get {
                return 1;
            }
        }
        
        /// <summary>
        /// Identity mapping, so menu index 1 becomes verb ID 1 and the switch cases line up with
        /// menu positions.
        /// </summary>
        public int get_VerbID(string SmartTagName, int VerbIndex) {
            return VerbIndex;
        }
        
        public string get_Name(int LocaleID) {
            return "Major League Baseball Team Name Action";
        }
        
        /// <summary>
        /// The version-1 members are left inert; the version-2 methods above carry the behaviour.
        /// </summary>
        public string get_VerbCaptionFromID(int VerbID, string ApplicationName, int LocaleID) {
            return null;
        }
        
        public void InvokeVerb(int VerbID, string ApplicationName, object Target, ISmartTagProperties Properties, string Text, string Xml) {
        }
        
        public string get_VerbNameFromID(int VerbID) {
            return "MLBTeam";
        }
        
        public string ProgId {
            get {
                return "MlbSmartTag.Action";
            }
        }
    }
}
