/*
 * Holds the path and build number of the project file open through ProEasyAPI, or of one recorded
 * in a saved tag configuration, and lets the two be compared. The parameterless constructor and
 * Update read the live values, including the node count that GetNodes needs. The constructor from
 * tNPXInformation copies only the path and build number.
 */
using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Schemas.TagConfig;
using System;
using System.Collections;
using System.Xml;


namespace DalmeVik.Config.Items
{
    /// <summary>
    /// NPX情報
    /// </summary>
    public class NPXInformation
    {
        #region Fields
        string _BaseFileName;
        uint _BuiledNumber;

        /// <summary>
        /// Filled only by Update. An instance built from tNPXInformation keeps zero, so its
        /// GetNodes returns an empty array.
        /// </summary>
        int _NodeCount;
        #endregion

        #region Constructor

        internal NPXInformation()
        {
            Update();
        }

        internal NPXInformation(tNPXInformation info)
        {
            BaseFileName = info.BaseFileName;
            BuiledNumber = info.BuiledNumber;
        }

        #endregion

        #region Property
        /// <summary>
        /// 現NPXファイルのパスを取得する
        /// </summary>
        public string BaseFileName
        {
            get { return _BaseFileName; }
            private set { _BaseFileName = value; }
        }

        /// <summary>
        /// 現NPXファイルのビルド番号を取得する
        /// </summary>
        public uint BuiledNumber
        {
            get { return _BuiledNumber; }
            private set { _BuiledNumber = value; }
        }

        int NodeCount
        {
            get { return _NodeCount; }
            set { _NodeCount = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is empty; otherwise, <c>false</c>.
        /// </value>
        public bool IsEmpty
        {
            // Empty means a null or zero-length path, or a path that is a single backslash.
            get { return string.IsNullOrEmpty(BaseFileName) || BaseFileName == "\\"; }
        }

        #endregion

        /// <summary>
        /// Gets the nodes.
        /// </summary>
        /// <param name="readAllChildren">if set to <c>true</c> [read all children].</param>
        /// <returns>
        /// ノード
        /// </returns>
        public Node[] GetNodes(bool readAllChildren)
        {
            ArrayList nodes = new ArrayList();
            if (NodeCount > 0)
            {
                NPX_NodeInformation[] nodeInfos = ProEasyAPI.GetNodeInfosFromIndex(0, NodeCount);
                for (int i = 0; i < nodeInfos.Length; ++i)
                {
                    NodeType nodeType = (NodeType)nodeInfos[i].NodeType;
                    // Node type values outside the NodeType enum are skipped. With NodeCount 3 and
                    // one unknown type, the result holds 2 nodes.
                    if (Enum.IsDefined(typeof(NodeType), nodeType))
                    {
                        Node node = new Node(nodeInfos[i], readAllChildren);
                        nodes.Add(node);
                    }
                }
            }
            return (Node[])nodes.ToArray(typeof(Node));
        }

        /// <summary>
        /// Gets the XML element.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        public XmlElement GetXmlElement(XmlDocument config)
        {
            XmlElement element = config.CreateElement(null, "NPXInformation", TagConfig.XML_NS_TAGCONFIG);
            element.SetAttribute("BaseFileName", BaseFileName);
            element.SetAttribute("BuiledNumber", BuiledNumber.ToString());

            return element;
        }

        /// <summary>
        /// Updates this instance.
        /// </summary>
        public void Update()
        {
            NPX_NPXInformation baseInfo = ProEasyAPI.GetNPXInfo();
            BaseFileName = baseInfo.NPXFilePath;
            BuiledNumber = baseInfo.NPJBuildNumber;
            NodeCount = (int)baseInfo.NodeCount;
        }

        #region Static Method
        /// <summary>
        /// Each call builds a new instance and so queries ProEasyAPI again.
        /// </summary>
        public static NPXInformation GetNPXInfo()
        {
            return new NPXInformation();
        }

        #endregion

        public NPXVerificationResult CompareTo(NPXInformation npx)
        {
            // The path is compared case-insensitively and before the build number. A differing
            // path gives FileNotEqual even when the build numbers also differ. npx must not be
            // null.
            if (String.Compare(BaseFileName, npx.BaseFileName, true) != 0)
            {
                return NPXVerificationResult.FileNotEqual;
            }

            if (BuiledNumber != npx.BuiledNumber)
            {
                return NPXVerificationResult.BuildNumberNotEqual;
            }

            return NPXVerificationResult.Equal;
        }
    }
}
