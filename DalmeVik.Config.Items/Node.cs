/*
 * Represents a station in the tag configuration, built either from live project node information
 * or from one of seven deserialized station element types. The live constructor and GetNPXItems
 * create child Machine objects through ProEasyAPI using this node's name. The XML constructors
 * create one Machine per device element. ToInternalXmlElement chooses the element name from
 * NodeType, and Verify compares that type with the one the project now reports.
 */
using DalmeVik.Config.ProEasy;
using DalmeVik.Config.Schemas.TagConfig;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DalmeVik.Config.Items
{
    public class Node : ItemManager
    {
        #region Fields
        NodeType _NodeType;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="nodeInfo">The node info.</param>
        /// <param name="readAllChildren">if set to <c>true</c> [read all children].</param>
        public Node(NPX_NodeInformation nodeInfo, bool readAllChildren)
            : base(nodeInfo.NodeName)
        {
            // The API node type is cast without a range check. NPXInformation.GetNodes builds
            // nodes only when the type is defined in NodeType.
            NodeType = (NodeType)nodeInfo.NodeType;
            if (readAllChildren)
            {
                // Passing true makes each machine read its symbol sheets too, though those sheets
                // stay without tags.
                Machine[] machines = ReadNpxMachines(nodeInfo.MachineCount, true);
                AddRange(machines);
            }
        }

        /// <summary>
        /// NodeType is fixed by which element type is passed in, not read from the element.
        /// </summary>
        internal Node(tProServerEX proServerEX)
            : base(proServerEX.Name)
        {
            NodeType = NodeType.ProServerEX;
            Enable = proServerEX.Enable;

            // ProServerEX and GP stations hold a single device element rather than an array, so at
            // most one machine is added.
            if (proServerEX.Device == null) return;

            Machine machine = new Machine(this, proServerEX.Device);
            InternalAdd(machine);
        }

        internal Node(tGP3000Series gp3000)
            : base(gp3000.Name)
        {
            NodeType = NodeType.AGP;
            Enable = gp3000.Enable;

            // A missing device array gives a station with no children. ST6000, GP4000, SP5000
            // and WinGP use the same device element type as GP3000.
            if (gp3000.Device == null) return;

            foreach (tGP3000Device device in gp3000.Device)
            {
                if (device == null) continue;

                Machine machine = new Machine(this, device);
                InternalAdd(machine);
            }
        }

        internal Node(tST6000Series st6000)
            : base(st6000.Name)
        {
            NodeType = NodeType.ST6X;
            Enable = st6000.Enable;

            if (st6000.Device == null) return;

            foreach (tGP3000Device device in st6000.Device)
            {
                if (device == null) continue;

                Machine machine = new Machine(this, device);
                InternalAdd(machine);
            }
        }

        internal Node(tGP4000Series gp4000)
            : base(gp4000.Name)
        {
            NodeType = NodeType.GP4X;
            Enable = gp4000.Enable;

            if (gp4000.Device == null) return;

            foreach (tGP3000Device device in gp4000.Device)
            {
                if (device == null) continue;

                Machine machine = new Machine(this, device);
                InternalAdd(machine);
            }
        }

        internal Node(tSP5000Series sp5000)
            : base(sp5000.Name)
        {
            NodeType = NodeType.SP5X;
            Enable = sp5000.Enable;

            if (sp5000.Device == null) return;

            foreach (tGP3000Device device in sp5000.Device)
            {
                if (device == null) continue;

                Machine machine = new Machine(this, device);
                InternalAdd(machine);
            }
        }

        internal Node(tGPSeries gp)
            : base(gp.Name)
        {
            NodeType = NodeType.GP;
            Enable = gp.Enable;

            if (gp.Device == null) return;

            Machine machine = new Machine(this, gp.Device);
            InternalAdd(machine);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Node"/> class.
        /// </summary>
        /// <param name="winGP">The win GP.</param>
        internal Node(tWinGP winGP)
            : base(winGP.Name)
        {
            NodeType = NodeType.WinGP;
            Enable = winGP.Enable;

            if (winGP.Device == null) return;

            foreach (tGP3000Device device in winGP.Device)
            {
                if (device == null) continue;

                Machine machine = new Machine(this, device);
                InternalAdd(machine);
            }
        }
        #endregion

        #region Property

        public NodeType NodeType
        {
            get { return _NodeType; }
            private set { _NodeType = value; }
        }
        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>
        /// The type of the item.
        /// </value>
        public override ItemType ItemType
        {
            get { return ItemType.Node; }
        }
        #endregion

        #region Method

        /// <summary>
        /// Reads the NPX machines.
        /// </summary>
        /// <param name="readAllChildren">if set to <c>true</c> [read all children].</param>
        /// <returns></returns>
        private Machine[] ReadNpxMachines(int machineCount, bool readAllChildren)
        {
            // Machines are fetched from index 0 up to machineCount. Each one is built with this
            // node as its parent so that it can resolve its driver name and sheets through
            // Node.Name.
            NPX_MachineInformation[] machineInfo = ProEasyAPI.GetMachineInfosFromIndex(Name, 0, machineCount);
            ArrayList machines = new ArrayList();
            foreach (NPX_MachineInformation info in machineInfo)
            {
                machines.Add(new Machine(this, info, readAllChildren));
            }
            return (Machine[])machines.ToArray(typeof(Machine));
        }

        /// <summary>
        /// Toes the internal XML element.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        protected override XmlElement ToInternalXmlElement(XmlDocument config)
        {
            string nodeTypeName = null;
            // AGP is written as GP3000Series. A NodeType with no case here returns null instead of
            // an element.
            switch (NodeType)
            {
                case NodeType.ProServerEX:
                    nodeTypeName = "ProServerEX";
                    break;
                case NodeType.AGP:
                    nodeTypeName = "GP3000Series";
                    break;
                case NodeType.GP:
                    nodeTypeName = "GPSeries";
                    break;
                case NodeType.WinGP:
                    nodeTypeName = "WinGP";
                    break;
                case NodeType.GP4X:
                    nodeTypeName = "GP4000Series";
                    break;
                case NodeType.SP5X:
                    nodeTypeName = "SP5000Series";
                    break;
                case NodeType.ST6X:
                    nodeTypeName = "ST6000Series";
                    break;
                default:
                    return null;
            }

            XmlElement element = config.CreateElement(null, nodeTypeName, TagConfig.XML_NS_TAGCONFIG);
            element.SetAttribute("Name", Name);
            element.SetAttribute("Enable", XmlConvert.ToString(Enable));

            return element;

        }

        /// <summary>
        /// Gets the NPX items.
        /// </summary>
        /// <param name="readAllChildren">if set to <c>true</c> [read all children].</param>
        /// <returns></returns>
        public override ItemManager[] GetNPXItems(bool readAllChildren)
        {
            // The machine count is read fresh from the project by name, not taken from the count
            // given at construction.
            NPX_NodeInformation nodeInfo = ProEasyAPI.GetNodeInfoFromNodeName(Name);

            // Machines are built with false and then, if asked, filled through their own
            // GetNPXItems, which also loads each sheet's symbols; the constructor path does not
            // load those symbols.
            Machine[] machines = ReadNpxMachines(nodeInfo.MachineCount, false);

            if (readAllChildren && machines != null)
            {
                foreach (Machine machine in machines)
                {
                    ItemManager[] childItems = machine.GetNPXItems(true);
                    machine.AddRange(childItems);
                }
            }

            // The machines are returned but not added to this node.
            return machines;
        }

        /// <summary>
        /// Verifies this instance.
        /// </summary>
        /// <returns></returns>
        public override TagConfigurationError Verify()
        {
            // The project's node type is compared as an int with this node's NodeType. A mismatch
            // gives NodeTypeNotEqualError, a missing node gives NodeNotFoundError, and null means
            // the node matches.
            TagConfigurationError error = null;
            try
            {
                //node type check
                if (ProEasyAPI.GetNodeInfoFromNodeName(Name).NodeType != (int)NodeType)
                {
                    error = new NodeTypeNotEqualError(this);
                }
            }
            catch (NodeNotFoundException)
            {
                error = new NodeNotFoundError(this);
            }

            return error;
        }
        #endregion
    }
}
