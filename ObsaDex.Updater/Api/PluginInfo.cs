/*
 * Holds one plugin's update details as read-only properties filled from XML. The parameterless
 * constructor leaves strings, Version and Uri null, and both enums at their only member. FromXml
 * walks the direct children of the given node in a single pass and dispatches on each element's
 * name. Unknown names are ignored, and missing ones leave the field unchanged. A repeated name
 * overwrites the field, so the last occurrence wins. The version, url, type and updateType text is
 * parsed, so malformed values throw from Version, Uri or Enum.Parse.
 */
using System;
using System.Xml.XPath;

namespace ObsaDex.Updater.Api {
    /// <summary>
    /// Represents a single Plugin and is usually constructed via a Web Service API
    /// call to retrieve information about which updates are available.
    /// </summary>
    public class PluginInfo {
        private string _pluginId;
        private string _fileId;
        private string _name;
        private string _description;
        /// <summary>
        /// Parsed from dotted text, e.g. "1.2.3" gives Major 1, Minor 2, Build 3 and Revision -1.
        /// </summary>
        private Version _version;
        private string _language;
        /// <summary>
        /// Defaults to value 0, Output, when no type element is present.
        /// </summary>
        private PluginType _pluginType;
        /// <summary>
        /// Defaults to value 0, Critical, when no updateType element is present.
        /// </summary>
        private UpdateType _updateType;
        private Uri _url;
        private string _fileHash;

        public string PluginId {
            get {
                return _pluginId;
            }
        }
        public string FileId {
            get {
                return _fileId;
            }
        }
        public string Name {
            get {
                return _name;
            }
        }
        public string Description {
            get {
                return _description;
            }
        }
        public Version Version {
            get {
                return _version;
            }
        }
        public string Language {
            get {
                return _language;
            }
        }
        public PluginType TypeOfPlugin {
            get {
                return _pluginType;
            }
        }
        public UpdateType TypeOfUpdate {
            get {
                return _updateType;
            }
        }
        public Uri Url {
            get {
                return _url;
            }
        }
        public string FileHash {
            get {
                return _fileHash;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public PluginInfo() {
        }

        /// <summary>
        /// Creates a new instance of the Plugin class.
        /// </summary>
        /// <param name="topNode">An XML representation of an updatable plugin.</param>
        public PluginInfo(IXPathNavigable topNode) {
            FromXml(topNode);
        }

        /// <summary>
        /// Gets a string representation of an updatable plugin.
        /// </summary>
        /// <param name="topNode">An XML representation of an updatable plugin.</param>
        public void FromXml(IXPathNavigable topNode) {
            // Works on a navigator of its own, so the moves below do not shift any navigator the
            // caller holds.
            XPathNavigator nav = topNode.CreateNavigator();
            // The result is ignored. If the node has no children, the navigator stays on topNode
            // itself, and the loop then examines topNode's own name and its following siblings.
            nav.MoveToFirstChild();
            // A do-while ensures the first child is handled before MoveToNext is tried.
            do {
                // The match is exact and case-sensitive on the qualified name. Text and comment
                // nodes have an empty name and fall through.
                switch (nav.Name) {
                    case "pluginId":
                        // Value is the concatenated text of the element and all its descendants.
                        _pluginId = nav.Value;
                        break;
                    case "fileId":
                        _fileId = nav.Value;
                        break;
                    case "name":
                        _name = nav.Value;
                        break;
                    case "description":
                        _description = nav.Value;
                        break;
                    case "version":
                        _version = new Version(nav.Value);
                        break;
                    case "language":
                        _language = nav.Value;
                        break;
                    case "type":
                        // Because ignoreCase is true, "output" and "OUTPUT" both parse. An unknown
                        // name throws ArgumentException.
                        _pluginType = (PluginType)Enum.Parse(typeof(PluginType), nav.Value, true);
                        break;
                    case "updateType":
                        _updateType = (UpdateType)Enum.Parse(typeof(UpdateType), nav.Value, true);
                        break;
                    case "url":
                        // The text must be an absolute URI; relative text such as "files/x.zip"
                        // throws UriFormatException.
                        _url = new Uri(nav.Value);
                        break;
                    case "fileHash":
                        _fileHash = nav.Value;
                        break;
                }
            } while (nav.MoveToNext());
        }
    }
}
