using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Filter fields for the person list: display name, first name and last name.
    /// </summary>
    public partial class PersonListFilterBody : ListFilterBody
    {
        public PersonListFilterBody()
        {
            InitializeComponent();
        }

        public override FlowLayoutPanel FlowLayoutPanel
        {
            get { return flowLayoutPanel1; }
        }
    }
}
