/*
 * A 240x58 progress strip made of a colored panel that fills the control and holds a bold status
 * line, a centered second line and a progress bar. It has no logic or events of its own. The host
 * window writes the texts and bar values directly through the public fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zalvolia.Okna
{
    /// <summary>
    /// Panel postępu transmisji, wyświetlany na dole okna.
    /// </summary>
    public class PanTran : UserControl
    {
        /// <summary>
        /// Public so that a host can set label texts and progress values directly; nothing in this
        /// control resets them.
        /// </summary>
        public Panel panel1;
        public Label label_transmisja;
        public Label label_import;
        public ProgressBar progressBar1;

        public PanTran()
        {
            this.panel1 = new Panel();
            this.label_transmisja = new Label();
            this.label_import = new Label();
            this.progressBar1 = new ProgressBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.MediumAquamarine;
            this.panel1.Controls.Add(this.label_transmisja);
            this.panel1.Controls.Add(this.label_import);
            this.panel1.Controls.Add(this.progressBar1);
            // Fill makes the panel cover the whole control, so the panel's color shows around the
            // children.
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // label_transmisja
            // 
            this.label_transmisja.BackColor = Color.FromArgb(192, 255, 192);
            this.label_transmisja.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            // Stacked top to bottom: the status line spans 3–17, label_import spans 19–34 and the
            // bar spans 36–54, all inside the 58-pixel height.
            this.label_transmisja.Location = new Point(4, 3);
            this.label_transmisja.Name = "label_transmisja";
            this.label_transmisja.Size = new Size(232, 14);
            // 
            // label_import
            // 
            this.label_import.Location = new Point(4, 19);
            this.label_import.Name = "label_import";
            this.label_import.Size = new Size(232, 15);
            this.label_import.TextAlign = ContentAlignment.TopCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(10, 36);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(220, 18);
            // 
            // PanTran
            // 
            this.Controls.Add(this.panel1);
            this.Name = "PanTran";
            // The labels at x=4 with width 232 end at 236, and the bar from 10 to 230, so both
            // leave a margin in the 240-pixel width.
            this.Size = new Size(240, 58);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
