using System.Collections.Generic;
using System.Windows.Forms;

namespace V264Player
{
    /// <summary>
    /// Adds no behaviour of its own. Every constructor forwards to SortableBindingList, so any
    /// sorting or binding behaviour comes from the base class, including the natural string sort
    /// option. The list is typed to DataFileListEntry so it can be bound directly to a grid.
    /// </summary>
    internal class DataFileList : SortableBindingList<DataFileListEntry>
    {
        /// <summary>
        /// Generic constructor
        /// </summary>
        public DataFileList() : base()
        { }



        /// <summary>
        /// Custom constructor that specifies if the list should be sorted using natural string sort, with the "StreamName"
        /// as the default
        /// </summary>
        /// <param name="naturalStringSort"></param>
        public DataFileList(bool naturalStringSort)
            : base(naturalStringSort)
        { }

        /// <summary>
        /// Custom constructor that allows item to be already populated with objects of the type that the user want to 
        /// initiaite
        /// </summary>
        /// <param name="list"></param>
        public DataFileList(IList<DataFileListEntry> list)
            : base(list)
        { }


        /// <summary>
        /// Custom constructor that specifies if the list should be sorted using natural string sort, with the "StreamName"
        /// as the default, and allows item to be already populated with objects of the type that the user want to initiaite
        /// </summary>
        /// <param name="list"></param>
        /// <param name="naturalStringSort"></param>
        public DataFileList(IList<DataFileListEntry> list, bool naturalStringSort)
            : base(list, naturalStringSort)
        { }
    }
}
