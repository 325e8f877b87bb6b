/*
 * Supplies the ListFilterBody base with the designer-built flow panel holding the date picker and
 * the subject and entry text boxes.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class JournalListFilterBody : ListFilterBody
    {
        public JournalListFilterBody()
        {
            InitializeComponent();
        }

        public override FlowLayoutPanel FlowLayoutPanel 
        { 

            get 
            {
                // The field stays null until InitializeComponent runs in the constructor.
                return flowLayoutPanel1;            
            }
        }

    }
}
