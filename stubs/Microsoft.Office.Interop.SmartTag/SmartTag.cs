/*
 * Stand-in for Office's Smart Tag interop assembly (Microsoft.Office.Interop.SmartTag): only the
 * interfaces and members that the add-in's Recognizer and Action implement and call. Office, the
 * host that hands in the site, token list and property bag, is played by stubs/SmartTagHost.
 */
namespace Microsoft.Office.Interop.SmartTag {

    /// <summary>
    /// Only the paragraph value is declared here; Office's enum has others for other kinds of text.
    /// </summary>
    public enum IF_TYPE {
        IF_TYPE_PARA = 8
    }

    /// <summary>
    /// Empty in this stub, unlike Office's interface, which reads and writes the bag's key/value
    /// pairs.
    /// </summary>
    public interface ISmartTagProperties {
    }

    public interface ISmartTagToken {
        string Text { get; }
        int Start { get; }
        int Length { get; }
    }

    /// <summary>One-based: items run from 1 to Count.</summary>
    public interface ISmartTagTokenList {
        int Count { get; }
        ISmartTagToken this[int Index] { get; }
    }

    /// <summary>
    /// Empty in this stub; Office's site has members to get a property bag and commit a tag.
    /// </summary>
    public interface ISmartTagRecognizerSite {
    }

    public interface ISmartTagRecognizerSite2 {
        ISmartTagProperties GetNewPropertyBag();
        void CommitSmartTag2(string SmartTagName, int Start, int Length, ISmartTagProperties Properties);
    }

    public interface ISmartTagRecognizer {
        string ProgId { get; }
        string get_Name(int LocaleID);
        string get_Desc(int LocaleID);
        int SmartTagCount { get; }
        string get_SmartTagName(int SmartTagID);
        string get_SmartTagDownloadURL(int SmartTagID);
        void Recognize(string Text, IF_TYPE DataType, int LocaleID, ISmartTagRecognizerSite RecognizerSite);
    }

    public interface ISmartTagRecognizer2 {
        void Recognize2(string Text, IF_TYPE DataType, int LocaleID, ISmartTagRecognizerSite2 RecognizerSite2, string ApplicationName, ISmartTagTokenList TokenList);
        bool get_PropertyPage(int SmartTagID, int LocaleID);
        void DisplayPropertyPage(int SmartTagID, int LocaleID);
        void SmartTagInitialize(string ApplicationName);
    }

    public interface ISmartTagAction {
        string ProgId { get; }
        string get_Name(int LocaleID);
        string get_Desc(int LocaleID);
        int SmartTagCount { get; }
        string get_SmartTagName(int SmartTagID);
        string get_SmartTagCaption(int SmartTagID, int LocaleID);
        int get_VerbCount(string SmartTagName);
        int get_VerbID(string SmartTagName, int VerbIndex);
        string get_VerbCaptionFromID(int VerbID, string ApplicationName, int LocaleID);
        string get_VerbNameFromID(int VerbID);
        void InvokeVerb(int VerbID, string ApplicationName, object Target, ISmartTagProperties Properties, string Text, string Xml);
    }

    public interface ISmartTagAction2 {
        void SmartTagInitialize(string ApplicationName);
        string get_VerbCaptionFromID2(int VerbID, string ApplicationName, int LocaleID, ISmartTagProperties Properties, string Text, string Xml, object Target);
        bool get_ShowSmartTagIndicator(int VerbID, string ApplicationName, int LocaleID);
        bool get_IsCaptionDynamic(int VerbID, string ApplicationName, int LocaleID);
        void InvokeVerb2(int VerbID, string ApplicationName, object Target, ISmartTagProperties Properties, string Text, string Xml, int LocaleID);
    }
}
