/*
 * Shows a modal dialog for editing filtration parameters through a property grid over an
 * EstimationParamsExtended wrapper, and calls UpdateSourceObject on that wrapper only when the
 * dialog closes with OK, so Cancel leaves that call unmade.
 */
using System.Windows.Forms;

using MinLMProcessor;

namespace MinLMExplorer
{
    public partial class EstimationParamsForm : Form
    {
        public static void Show(LMProcessor.EstimationParams estimationParams)
        {
            var estimationParamsExtended = new EstimationParamsExtended(estimationParams);

            using (var form = new EstimationParamsForm())
            {
                form.ParamsPropertyGrid.SelectedObject = estimationParamsExtended;

                if (form.ShowDialog() == DialogResult.OK)
                    estimationParamsExtended.UpdateSourceObject();
            }
        }

        public EstimationParamsForm()
        {
            InitializeComponent();
        }
    }
}
