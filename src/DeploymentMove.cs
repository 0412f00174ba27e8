/*
 * Describes one deployment of a single piece, a block or ground support unit, from a country's
 * force pool into a land region. IsLegal checks the move against the current game state and
 * reports the broken rule through ruleString. ProcessMove then places the piece through GameState.
 * Serialise and Deserialise turn the move into a Move XML element and back. GetMoveTreeNode and
 * GetStringForNetworkMessage produce the move's tree-view entry and network text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace EuropeEngulfed.NET
{
	/// <summary>
	/// Used for deployment allowed at end of deployment phase as described in Rule 9.02.
	/// </summary>
	internal class DeploymentMove : Move
	{
		#region Data Members
		/// <summary>
		/// Country whose force pool the deployed piece was taken from
		/// </summary>
		private MapInfo.CountryID countryForcePool;
	
		/// <summary>
		/// Piece deployed.
		/// </summary>
		private PlayingPiece pieceDeployed;

		/// <summary>
		/// Region the piece is deployed to.
		/// </summary>
		private MapInfo.RegionID regionDeployedTo;

		#endregion

		#region Properties
		public PlayingPiece PieceDeployed { get { return this.pieceDeployed; } }
		public MapInfo.RegionID RegionDeployed { get { return this.regionDeployedTo; } }
		#endregion

		#region Construction
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="gameDate">Date of the move</param>
		/// <param name="gamePhase">In which game phase is the move taking place</param>
		/// <param name="gameSubPhase">In which game sub-phase is the move taking place</param>
		/// <param name="countryForcePool">Country whose force pool the deployed piece was taken from</param>
		/// <param name="pieceDeployed">The piece that is being moved</param>
		/// <param name="regionDeployedTo">The region the piece is being deployed to</param>
		public DeploymentMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase,
			MapInfo.CountryID countryForcePool, 
			PlayingPiece pieceDeployed, MapInfo.RegionID regionDeployedTo)
			: base(gameDate, gamePhase, gameSubPhase)
		{
			// countryForcePool is used only for the XML attribute and the tree-view label; IsLegal
			// and ProcessMove go by the piece's own CountryOwner instead.
			this.countryForcePool = countryForcePool;
			this.pieceDeployed = pieceDeployed;
			this.regionDeployedTo = regionDeployedTo;
		}
		#endregion

		#region Operations
		/// <summary>
		/// Processes the actual move
		/// </summary>
		/// <param name="gameState">The current games state</param>
		protected override void ProcessMove(GameState gameState)
		{
			// A block is passed to the game state as its owner, type, maximum strength and current
			// strength, not as the object. Any piece that is not a Block is cast to
			// GroundSupportUnit, so another PlayingPiece subtype would throw an
			// InvalidCastException here.
			if (this.pieceDeployed is Block)
			{
				Block block = (Block)this.pieceDeployed;
				gameState.PlaceBlockFromPoolIntoLandRegion( this.regionDeployedTo, block.CountryOwner,
					block.getBlockType(),
					block.MaxStrength, block.CurrentStrength );
			}
			else
			{
				GroundSupportUnit gsu = (GroundSupportUnit)this.pieceDeployed;
				gameState.PlaceGSUFromPoolIntoLandRegion( this.regionDeployedTo, gsu.CountryOwner );
			}
		}

		/// <summary>
		/// Returns true only after every check passes; each failure writes a message to ruleString
		/// and returns false. The per-area limits count the blocks already in the game state, so
		/// they judge this move against earlier deployments, not including itself.
		/// </summary>
		public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref String ruleString)
		{
			if (MapInfo.IsLandRegion(this.regionDeployedTo))
			{
				LandRegion landRegionDeployed = (LandRegion)MapInfo.GetRegion(this.regionDeployedTo);

				// A home area is one whose OriginalCountry is the piece's owner. A Vichy France
				// piece is also accepted where the original country is France.
				if( this.pieceDeployed.CountryOwner == landRegionDeployed.OriginalCountry 
					|| (landRegionDeployed.OriginalCountry == MapInfo.CountryID.France
						&& this.pieceDeployed.CountryOwner == MapInfo.CountryID.VichyFrance) )
				{
					// need to ensure 9.522 (France + Vichy France deployment) is being met
					if (this.pieceDeployed.CountryOwner == MapInfo.CountryID.VichyFrance)
					{
						// only 1 block can be deployed in Africa
						if (MapInfo.IsInAfrica(this.regionDeployedTo))
						{
							// Any Axis block already in one of these five regions rejects the
							// move, whatever its nationality. For example, one Axis block in Oran
							// makes a Vichy deployment to Tunisia illegal.
							if (gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Morocco).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Oran).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Algiers).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.EastAlgeria).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Tunisia).Count > 0)
							{
								ruleString = "Only one Vichy unit can be deployed in Africa... see 9.522";
								return false;
							}
						}
						// only 1 block can be deployed in the Middle-East
						else if (this.regionDeployedTo == MapInfo.RegionID.Lebanon
							|| this.regionDeployedTo == MapInfo.RegionID.Syria)
						{
							if (gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Lebanon).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Syria).Count > 0)
							{
								ruleString = "Only one Vichy unit can be deployed in the Middle East... see 9.522";
								return false;
							}
						}
						// only 1 block can be deployed in Metropolitan France
						else 
						{
							// Every other French home area ends up in this branch, but only these
							// four regions are counted. A block already present in any one of them
							// stops a further Vichy deployment there.
							if (gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.FrenchAlps).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Lyon).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Marseille).Count > 0
								|| gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Corsica).Count > 0)
							{
								ruleString = "Only one Vichy unit can be deployed in the Metropolitan France or Corsica... see 9.522";
								return false;
							}
						}
					}

					// check Norwegian surprise!
					if( this.pieceDeployed.CountryOwner == MapInfo.CountryID.Norway )
					{
						// check Norwegians are deployed at each invasion site
						if( this.regionDeployedTo != MapInfo.RegionID.Oslo && this.regionDeployedTo != MapInfo.RegionID.Trondheim )
						{
							ruleString = "A Norwegian unit must be deployed at each invasion site";
							return false;
						}
						else
						{
							// Each invasion site takes one Allied block. Example: the first
							// Norwegian unit to Oslo passes with Oslo empty, and a second to Oslo
							// fails because Oslo's Allied count is then 1.
							if( (this.regionDeployedTo == MapInfo.RegionID.Oslo &&
								gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Oslo).Count > 0)
								|| (this.regionDeployedTo == MapInfo.RegionID.Trondheim &&
								gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Trondheim).Count > 0) )
							{
								ruleString = "A Norwegian unit must be deployed at each invasion site";
								return false;
							}
						}
					}
					
					// check Yugoslav morbid paranoia!			 
					if( this.pieceDeployed.CountryOwner == MapInfo.CountryID.Yugoslavia )
					{
						// check at least one Yugoslav unit is deployed in each home area
						if( this.regionDeployedTo == MapInfo.RegionID.Belgrade )
						{
							// The first block into any home area always passes, because its own
							// area's count is zero. Example: with Belgrade at 1 and Zagreb at 0, a
							// second block to Belgrade fails; once Zagreb and Skopje hold one
							// each, Belgrade accepts more. Yugoslav deployments to any other
							// region skip these checks.
							if( gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Belgrade).Count > 0
								&& ( gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Zagreb).Count == 0
								|| gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Skopje).Count == 0) )
							{
								ruleString = "At least 1 Yugoslav unit must deployed in each home area";
								return false;
							}
						}
						else if( this.regionDeployedTo == MapInfo.RegionID.Zagreb )
						{
							if( gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Zagreb).Count > 0
								&& ( gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Belgrade).Count == 0
								|| gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Skopje).Count == 0) )
							{
								ruleString = "At least 1 Yugoslav unit must deployed in each home area";
								return false;
							}
						}
						else if( this.regionDeployedTo == MapInfo.RegionID.Skopje )
						{
							if( gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Skopje).Count > 0
								&& ( gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Zagreb).Count == 0
								|| gameStateInfoProvider.GetRegionsAlliedBlockList(MapInfo.RegionID.Belgrade).Count == 0) )
							{
								ruleString = "At least 1 Yugoslav unit must deployed in each home area";
								return false;
							}
						}
					}
					
					// For pieces of any other country, the home-area test is the only condition
					// checked.
					return true;
				}
				else
					ruleString = "Cannot deploy a piece to a non-home area";
			}
			else
				ruleString = "Cannot deploy to a sea area";
			// Reached only after the sea-area or non-home-area message has been set.
			return false;
		}
		#endregion

		#region XML
		/// <summary>
		/// Write out the move to an XML node.
		/// </summary>
		/// <param name="xml">XML document</param>
		/// <returns>Node that represents the move</returns>
		public override XmlNode Serialise(XmlDocument xml)
		{
			// Writes a Move element with three attributes: Type, and the force-pool country and
			// target region as enum names. Its children are the GameTurn node and a pieceDeployed
			// wrapper holding the piece's own node. A piece that is neither a Block nor a
			// GroundSupportUnit leaves the wrapper empty.
			XmlNode moveNode = xml.CreateElement("Move");
			XmlAttribute moveTypeAttribute = xml.CreateAttribute("Type");
			XmlNode pieceNode = xml.CreateElement("pieceDeployed");
			XmlAttribute att = xml.CreateAttribute("countryForcePool");
			XmlAttribute att2 = xml.CreateAttribute("regionDeployedTo");
			
			moveNode.AppendChild( gameTurn.Serialise(xml) );

			// Deserialise compares this full type name with typeof(DeploymentMove).ToString(), so
			// renaming the class or changing its namespace stops saved moves from being read.
			moveTypeAttribute.Value = this.GetType().ToString();
			att.Value = Enum.GetName(this.countryForcePool.GetType(), this.countryForcePool);
			att2.Value = Enum.GetName(this.regionDeployedTo.GetType(), this.regionDeployedTo);
	
			moveNode.Attributes.Append(moveTypeAttribute);
			moveNode.Attributes.Append(att);
			moveNode.Attributes.Append(att2);
			
			if (this.pieceDeployed is Block)
			{
				pieceNode.AppendChild( ((Block)this.pieceDeployed).Serialise(xml) );
			}
			else if (this.pieceDeployed is GroundSupportUnit)
			{
				pieceNode.AppendChild( ((GroundSupportUnit)this.pieceDeployed).Serialise(xml) );
			}	
			moveNode.AppendChild(pieceNode);
			
			return moveNode;
		}

		/// <summary>
		/// The Type attribute is read before the element name is checked. Enum.Parse expects the
		/// names Serialise wrote and throws on an unknown name. Date, phase and sub-phase are
		/// rebuilt from the GameTurn child.
		/// </summary>
		public static Move Deserialise(XmlNode node)
		{
			if (node.Attributes["Type"].Value == typeof(DeploymentMove).ToString()
				&& node.Name == "Move")
			{
				GameTurn turn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

				DeploymentMove deploymentMove = new DeploymentMove(turn.CurrentGameDate, turn.CurrentGamePhase,
					turn.CurrentGameSubPhase,
					(MapInfo.CountryID)Enum.Parse(typeof(MapInfo.CountryID),
					node.Attributes["countryForcePool"].Value),
					PlayingPiece.Deserialise(node.SelectSingleNode("pieceDeployed")),
					(MapInfo.RegionID)Enum.Parse(typeof(MapInfo.RegionID),
					node.Attributes["regionDeployedTo"].Value));
				
				return deploymentMove;
			}
			// Thrown when the node is not a Move element whose Type names DeploymentMove.
			throw new InvalidOperationException();
		}
		#endregion

		#region UI Support
		public override TreeNode GetMoveTreeNode(TreeView treeView)
		{
			TreeNode theNode = new TreeNode("deployment in " + MapInfo.GetRegionName( this.regionDeployedTo ) + " for " + Enum.GetName(this.countryForcePool.GetType(), this.countryForcePool));
			// Images are cached in the tree view's shared ImageList under the piece's key. Each
			// key is drawn once and reused by later nodes. If the piece is neither type, no image
			// is added and IndexOfKey below returns -1.
			if( !treeView.ImageList.Images.ContainsKey( this.pieceDeployed.GetTreeViewImageListKey(true) ) )
			{
				Bitmap unitImage;
				Graphics gc;

				if (this.pieceDeployed is Block)
				{
					unitImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
					gc = Graphics.FromImage(unitImage);
					PlayingPieceGraphics.PaintBlockFace(gc, ((Block)this.pieceDeployed), new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
					treeView.ImageList.Images.Add( this.pieceDeployed.GetTreeViewImageListKey(true), unitImage );
				}
				else if (this.pieceDeployed is GroundSupportUnit)
				{
					unitImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
					gc = Graphics.FromImage(unitImage);
					// Ground support units are painted with the last argument false, while blocks
					// above use true.
					PlayingPieceGraphics.PaintGSUFace(gc, ((GroundSupportUnit)this.pieceDeployed), new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), false);
					treeView.ImageList.Images.Add( this.pieceDeployed.GetTreeViewImageListKey(true), unitImage );
				}
			}
			theNode.ImageIndex = treeView.ImageList.Images.IndexOfKey( this.pieceDeployed.GetTreeViewImageListKey(true) );
			theNode.SelectedImageIndex = theNode.ImageIndex;
			return theNode;
		}
		#endregion

		#region Network Communication
		public override String GetStringForNetworkMessage()
		{
			// The piece uses its hidden description and the region its enum name, unlike the tree
			// node, which uses MapInfo.GetRegionName.
			return "Deployed " + this.pieceDeployed.GetHiddenStringDescription() 
				+ " in " + Enum.GetName(typeof(MapInfo.RegionID), this.regionDeployedTo);
		}
		#endregion
	}
}
