/*
 * Shows the end-of-game result as a picture chosen from the outcome and the viewing player's side,
 * with the outcome named in bold red text painted over it. The constructor must call
 * InitializeComponent first, because it then replaces the designer's picture box image and resizes
 * the picture box and form to match. It also sets the text and font that the Paint handler reads
 * each time the picture box is drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    partial class VictoryDialog : Form
    {
        private GameController.Victory victory;
        /// <summary>
        /// Outcome text drawn by the Paint handler; it is set only inside the switch, so it stays
        /// null for a value with no matching case.
        /// </summary>
        private string vitoryString;
        private Font font;
        public VictoryDialog(GameController.playerType player, GameController.Victory victory)
        {
            InitializeComponent();
            this.victory = victory;

            // Each case picks an image by the player's side; for a value with no case the
            // designer's default image stays in place.
            switch (victory)
            {
                case GameController.Victory.AlliedDecisiveVictory:
                    if (player == GameController.playerType.AlliedPlayer)
                        victoryPictureBox.Image = Properties.Resources.churchillsV;
                    else
                        victoryPictureBox.Image = Properties.Resources.Dresden;
                    vitoryString = "Allied Decisive Victory";
                    break;
                case GameController.Victory.AlliedOperationalVictory:
                    vitoryString = "Allied Operational Victory";
                    if (player == GameController.playerType.AlliedPlayer)
                        victoryPictureBox.Image = Properties.Resources.arcDeTriumph;
                    else
                        victoryPictureBox.Image = Properties.Resources.sovietFlagOverBerlin;
                    break;
                case GameController.Victory.AlliedMarginalVictory:
                    vitoryString = "Allied Marginal Victory";
                    if (player == GameController.playerType.AlliedPlayer)
                        victoryPictureBox.Image = Properties.Resources.parisV;
                    else
                        victoryPictureBox.Image = Properties.Resources.sovietFlagOverBerlin;
                    break;
                // Both branches assign the same image, so a draw looks alike to either side.
                case GameController.Victory.Draw:
                    vitoryString = "Draw";
                    if (player == GameController.playerType.AlliedPlayer)
                        victoryPictureBox.Image = Properties.Resources.britishTeaParty;
                    else
                        victoryPictureBox.Image = Properties.Resources.britishTeaParty;
                    break;
                case GameController.Victory.AxisDecisiveVictory:
                    if (player == GameController.playerType.AlliedPlayer)
                        victoryPictureBox.Image = Properties.Resources.frenchmancrying;
                    else
                        victoryPictureBox.Image = Properties.Resources.Nuremberg;
                    vitoryString = "Axis Decisive Victory";
                    break;
                case GameController.Victory.AxisOperationalVictory:
                    if (player == GameController.playerType.AlliedPlayer)
                        victoryPictureBox.Image = Properties.Resources.germanVicInParis;
                    else
                        victoryPictureBox.Image = Properties.Resources.Nuremberg2;
                    vitoryString = "Axis Operational Victory";
                    break;
                // This is the only outcome whose image does not depend on the player.
                case GameController.Victory.AxisMarginalVictory:
                    victoryPictureBox.Image = Properties.Resources.germanVicInWarsaw;
                    vitoryString = "Axis Marginal Victory";
                    break;
            }

            // Sizes the picture box and the whole form to the chosen image, overriding the
            // designer's sizes; the form's outer Size is set, not ClientSize.
            victoryPictureBox.Size = victoryPictureBox.Image.Size;
            this.Size = victoryPictureBox.Image.Size;
            font = new Font("Century Gothic", 16, FontStyle.Bold);
        }

        private void victoryPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // The x position is half the form width minus half the measured text width, which
            // centres the text: a 600-pixel form with 300-pixel text gives x = 150. The top of the
            // text sits at half the form height, and both values come from the form's outer size
            // rather than the picture box's.
            e.Graphics.DrawString(vitoryString, font, new SolidBrush(Color.Red), new Point((this.Width / 2) -(int) (e.Graphics.MeasureString(vitoryString, font).Width / 2), this.Height /2));
        }

    }
}
