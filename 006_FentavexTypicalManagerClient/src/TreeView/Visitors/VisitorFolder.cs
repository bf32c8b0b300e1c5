using System.Collections;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Enum = Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.TreeView.Visitors
{
    /// <summary>
    ///     Represents an <see cref="IVisitorFolder" /> which is used to create folders for the <see cref="TreeViewControl" />
    /// </summary>
    public class VisitorFolder : IVisitorFolder, IType
    {
        /// <summary>
        /// Every folder returns the same TypeDisp and TypeId strings. These cannot tell folders
        /// apart; Type and Name can.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "VisitorFolder";
        private const string TYPE_ID_STRING = "VisFolder";


        /// <summary>
        ///     Constructor of the <see cref="VisitorFolder" /> class.
        /// </summary>
        /// <param name="name">The name of the <see cref="VisitorFolder" />.</param>
        /// <param name="type">The <see cref="Enum.EntityType" /> the <see cref="VisitorFolder" /> represents.</param>
        /// <param name="parent">The parent of the <see cref="VisitorFolder" />.</param>
        public VisitorFolder(string name, Enum.EntityType type, IFentavexBase parent)
            : this(name, type, parent, true)
        {
        }

        /// <summary>
        ///     The Non-Default Constructor of this class which takes, the name, type, and parent.
        /// </summary>
        /// <param name="name">The name of the Object.</param>
        /// <param name="type">The type of Entity it is representing.</param>
        /// <param name="parent">The Parent of this Folder.</param>
        /// <param name="showFolder">Decides whether the folder should be visible. In some cases it is needed</param>
        public VisitorFolder(string name, Enum.EntityType type, IFentavexBase parent, bool showFolder)
        {
            // Name and Parent can be changed later, but Type and ShowFolder are fixed here. The
            // three-argument constructor always passes true for showFolder.
            Name = name;
            Type = type;
            Parent = parent;
            // Neither constructor sets TreeCollection or Tag, so both stay null until the caller
            // assigns them.
            ShowFolder = showFolder;
        }

        #region IVisitorTreeView Members

        /// <summary>
        ///     Gets the display string for the type of this element.
        /// </summary>
        public string TypeDisp
        {
            // This is the same for every folder, whatever its Type.
            get { return TYPE_DISPLAY_STRING; }
        }

        /// <summary>
        ///     Gets the <see cref="Enum.EntityType" /> of the <see cref="TreeViewControl" />
        /// </summary>
        public Enum.EntityType Type { get; }


        /// <summary>
        ///     Gets the i d type.
        /// </summary>
        /// <value>The i d type.</value>
        public string TypeId
        {
            // TypeId is a separate, shorter string than TypeDisp, and both are constant.
            get { return TYPE_ID_STRING; }
        }

        #endregion

        #region IVisitor Member

        /// <summary>
        ///     Gets or sets the name of the <see cref="VisitorFolder" />.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        ///     Gets or sets the Parent of this <see cref="VisitorFolder" />.
        /// </summary>
        public IFentavexBase Parent { get; set; }


        /// <summary>
        ///     Gets if this folder should be shown in the treeview.
        /// </summary>
        public bool ShowFolder { get; }

        #endregion

        #region IVisitorFolder Members

        /// <summary>
        ///     Gets or sets the List representing the Content of this <see cref="VisitorFolder" />.
        /// </summary>
        public IList TreeCollection { get; set; }


        /// <summary>
        ///     Gets or sets a TAG.
        /// </summary>
        public object Tag { get; set; }

        #endregion
    }
}
