/*
 * Shows the blocks in a region as a vertical column of clickable picture boxes so the player can
 * pick exactly numBlocksToRemove of them. A dictionary keyed by each picture box holds that box's
 * block and a selected flag, and the click handler keeps numBlocksSelected in step with those
 * flags. OK closes the form only when the count matches the quota. The caller then reads the
 * chosen blocks through GetListOfBlocksSelected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EuropeEngulfed.NET
{
    internal partial class SelectFortressOverStackBlocks : Form
    {
        /// <summary>
        /// Equals the number of entries in blocksRemoved whose removed flag is true, and never
        /// exceeds numBlocksToRemove.
        /// </summary>
        private int numBlocksSelected = 0;
        private Dictionary<PictureBox, BlockRemoved> blocksRemoved;
        /// <summary>
        /// Because this is a struct, the dictionary returns a copy, so the click handler must write
        /// the changed copy back into the dictionary for the flag to persist.
        /// </summary>
        private struct BlockRemoved
        {
            public Block block;
            public bool removed;
        }

        private int numBlocksToRemove;

        public SelectFortressOverStackBlocks(MapInfo.RegionID sorroundingRegion, int numBlocksToRemove, List<Block> blocksInRegion)
        {
            InitializeComponent();

            this.numBlocksToRemove = numBlocksToRemove;
            titleLabel.Text += " " + MapInfo.GetRegionName(sorroundingRegion);
            // Starts the column horizontally centred (form width / 2 minus block width / 2) and 5
            // pixels below the title label.
            Point location = new Point(this.Width / 2 - PlayingPieceGraphics.GetBlockSize().Width / 2, titleLabel.Location.Y + titleLabel.Height + 5);

            //setup the blocks to remove objects and picture boxes object
            blocksRemoved = new Dictionary<PictureBox, BlockRemoved>();
            foreach (Block block in blocksInRegion)
            {
                BlockRemoved blockRemoved = new BlockRemoved();
                blockRemoved.block = block;
                blockRemoved.removed = false;

                PictureBox picturebox = new PictureBox();
                picturebox.Location = new Point(location.X, location.Y);
                picturebox.Size = PlayingPieceGraphics.GetBlockSize();
                // Each box moves the cursor down by the block height plus a 5-pixel gap, so after
                // the loop location lies just below the last box, where the OK button is placed.
                location.Y += PlayingPieceGraphics.GetBlockSize().Height + 5;
                picturebox.Paint += new PaintEventHandler(picturebox_Paint);
                picturebox.Click += new EventHandler(picturebox_Click);
                this.Controls.Add(picturebox);
                blocksRemoved.Add(picturebox, blockRemoved);
            }

            Button okButton = new Button();
            okButton.FlatStyle = FlatStyle.Flat;
            okButton.Font = new Font("Century Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            okButton.Location = new Point(location.X, location.Y);
            okButton.Name = "OkButton";
            okButton.Size = new Size(70, 25);
            okButton.TabIndex = 35;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            this.Controls.Add(okButton);

            // Resizes the form to end 20 pixels below the OK button; with no blocks the button
            // sits directly under the title.
            this.Height = okButton.Location.Y + okButton.Height + 20;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Clicks stop selecting once the quota is reached, so equality here means exactly the
            // required number are chosen.
            if (numBlocksSelected == numBlocksToRemove)
                this.Close();
            else
                MessageBox.Show(this, "You must select " + numBlocksToRemove + " to remove");
        }

        private void picturebox_Click(object sender, EventArgs e)
        {
            // Deselecting is always allowed, but selecting works only while below the quota, so a
            // click on an unselected box at full quota does nothing.
            if (blocksRemoved[(PictureBox)sender].removed)
            {
                BlockRemoved blockremoved = blocksRemoved[(PictureBox)sender];
                blockremoved.removed = false;
                blocksRemoved[(PictureBox)sender] = blockremoved;
                --numBlocksSelected;
                ((PictureBox)sender).Invalidate();
            }
            else if (numBlocksSelected < numBlocksToRemove)
            {
                BlockRemoved blockremoved = blocksRemoved[(PictureBox)sender];
                blockremoved.removed = true;
                blocksRemoved[(PictureBox)sender] = blockremoved;
                ++numBlocksSelected;
                ((PictureBox)sender).Invalidate();
            }
        }

        private void picturebox_Paint(object sender, PaintEventArgs e)
        {
            // The block is painted centred into an offscreen bitmap of block size, so its pixels
            // can be altered before drawing.
            Bitmap blockpicture = new Bitmap(PlayingPieceGraphics.GetBlockSize().Width, PlayingPieceGraphics.GetBlockSize().Height);
            Graphics g = Graphics.FromImage(blockpicture);
            PlayingPieceGraphics.PaintBlock(g, blocksRemoved[(PictureBox)sender].block, new Point(PlayingPieceGraphics.GetBlockSize().Width / 2, PlayingPieceGraphics.GetBlockSize().Height / 2), 1, false);

            // For unselected blocks, every pixel that is not fully transparent is redrawn at alpha
            // 128, so unselected blocks look faded and selected ones look solid.
            if (!blocksRemoved[(PictureBox)sender].removed)
            {
                for (int i = 0; i < blockpicture.Width; ++i)
                {
                    for (int j = 0; j < blockpicture.Height; ++j)
                    {
                        if (blockpicture.GetPixel(i, j).A != 0x0)
                        {
                            blockpicture.SetPixel(i, j, System.Drawing.Color.FromArgb(128, blockpicture.GetPixel(i, j)));
                        }

                    }
                }
            }
            e.Graphics.DrawImage(blockpicture, new Point(0, 0));

        }

        /// <summary>
        /// Collects the blocks whose flag is set, following the dictionary's key enumeration order;
        /// with the quota met, the list has numBlocksToRemove entries.
        /// </summary>
        public List<Block> GetListOfBlocksSelected()
        {
            List<Block> blockSelected = new List<Block>();
            foreach (PictureBox pictureBox in blocksRemoved.Keys)
            {
                if (blocksRemoved[pictureBox].removed)
                    blockSelected.Add(blocksRemoved[pictureBox].block);
            }

            return blockSelected;
        }
    }
}
