/*
 * The dog filter form. It hands its flow panel of name, gender and birth-date range fields to the
 * ListFilterBody base.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class DogListFilterBody : ListFilterBody
    {
        public DogListFilterBody()
        {
            InitializeComponent();
        }

        public override System.Windows.Forms.FlowLayoutPanel FlowLayoutPanel
        {
            get { return flowLayoutPanel1; }
        }
    }
}
