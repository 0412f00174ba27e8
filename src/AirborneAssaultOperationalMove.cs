/*
 * Represents one side's airborne assault as a move: airborne blocks grouped by the region they
 * leave from, one drop zone, and the set of countries whose blocks take part. The constructor
 * fixes the drop zone and side, and AddNewAirborneBlock fills the block groups and the country set
 * together. IsLegal checks the assault against the rules before ProcessMove carries it out on a
 * GameState. ProcessMove moves the blocks, then either starts a battle or takes control, and
 * spends one special action per country. ProcessBlockListModification shows the move's effect on a
 * region's block list, and Serialise/Deserialise round-trip the move through XML.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace EuropeEngulfed.NET
{
	/// <summary>
	/// adds a dictionary containing regionIDs and the airborne block lists in the chosen regions
	/// also adds a dictionary of countries that will have to expend a special action to use it 
	/// </summary>
	class AirborneAssaultOperationalMove : OperationalMove
	{
		/// <summary>
		/// regionIDs and lists of airborne blocks
		/// </summary>
		Dictionary<MapInfo.RegionID, List<AirborneBlock>> airborneBlocksAssaulting = null;
		/// <summary>
		/// the drop zone
		/// </summary>
		private MapInfo.RegionID dropZoneRegion;
		/// <summary>
		/// countries and if they are participating
		/// </summary>
		Dictionary<MapInfo.CountryID, bool> countriesParticipating = null;

		/// <summary>
		/// which side?, Allied or Axis
		/// </summary>
		private GameController.playerType player;

		/// <summary>
		/// constructor
		/// </summary>
		public AirborneAssaultOperationalMove(
			GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, MapInfo.RegionID dropZoneRegion, GameController.playerType player)
			: base(gameDate, gamePhase, GameTurn.GameSubPhase.InitialOperationalMovement)
		{
			// Both dictionaries start empty, so ContainsUnits stays false until
			// AddNewAirborneBlock is called. The sub-phase is always InitialOperationalMovement
			// here, which is why Deserialise has to restore the stored sub-phase afterwards.
			this.dropZoneRegion = dropZoneRegion;
			airborneBlocksAssaulting = new Dictionary<MapInfo.RegionID, List<AirborneBlock>>();
			countriesParticipating = new Dictionary<MapInfo.CountryID, bool>();
			this.player = player;
		}

		/// <summary>
		/// retrieve the drop zone
		/// </summary>
		public MapInfo.RegionID DropZone
		{
			get { return dropZoneRegion; }
		}

		/// <summary>
		/// adds a new airborne block to the dictionary 
		/// </summary>
		public virtual void AddNewAirborneBlock(MapInfo.RegionID embarkationRegion, AirborneBlock blockEmbarked) 
		{
			// The list for an embarkation region is created on its first block. Blocks are not
			// checked for duplicates, so adding the same block twice lists it twice.
			if (!(airborneBlocksAssaulting.ContainsKey(embarkationRegion))) 
			{
				airborneBlocksAssaulting.Add(embarkationRegion, new List<AirborneBlock>());
			}
			airborneBlocksAssaulting[embarkationRegion].Add(blockEmbarked);
			// The value stored is always true, so the dictionary works as a set. Each country is
			// recorded once however many blocks it sends: two German blocks and one Italian block
			// give two keys, so two special actions are checked and spent.
			if (!(countriesParticipating.ContainsKey(blockEmbarked.CountryOwner))) 
			{
				countriesParticipating.Add(blockEmbarked.CountryOwner, true);
			}
		}

		/// <summary>
		/// checks if the list is empty
		/// </summary>
		/// <returns>true if airborne blocks are assaulting, otherwise false</returns>
		public bool ContainsUnits() 
		{
			// Counts region entries, not blocks. AddNewAirborneBlock only creates an entry
			// together with a block, but Deserialise creates one for every region element even if
			// it has no block children.
			return airborneBlocksAssaulting.Count > 0;
		}

		/// <summary>
		/// checks if airborne assault is legal
		/// </summary>
		public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString) 
		{
			// The cast requires the drop zone to be a land region; any other region throws
			// InvalidCastException before a rule is checked.
			LandRegion landRegion = (LandRegion) MapInfo.GetRegion(dropZoneRegion);
			// Rules are checked in a fixed order, and the first failure sets ruleString and
			// returns false, so only one reason is ever reported.
			if (!(gameStateInfoProvider.IsNationAtWar(gameStateInfoProvider.GetRegionControl(dropZoneRegion)))) 
			{
				ruleString = "Cannot airborne assault an area that belongs to a nation that is not yet at war";
				return false;
			}
			if (!(landRegion.Terrain == MapInfo.terrainType.clear)) 
			{
				ruleString = "Airborne Assault may only be into clear terrain regions, see 7.3 Airborne Assault";
				return false;
			}
			if (gameStateInfoProvider.GetCurrentWeatherAtRegion(dropZoneRegion) != GameState.Weather.Clear && gameStateInfoProvider.GetCurrentWeatherAtRegion(dropZoneRegion) != GameState.Weather.LightMud) 
			{
				ruleString = "Airborne Assault can only be made into areas that currently have clear weather or Lt Mud, see 7.3 Airborne Assault";
				return false;
			}
			// Only checks that each country has at least one special action left; they are spent
			// in ProcessMove.
			foreach (MapInfo.CountryID country in countriesParticipating.Keys) 
			{
				if (gameStateInfoProvider.GetNumSpecialActions(country) <= 0) 
				{
					ruleString = "Airborne Assault requires expenditure of a special action for each country involved, see 7.3 Airborne Assault";
					return false;
				}
			}
			foreach (MapInfo.RegionID region in airborneBlocksAssaulting.Keys) 
			{
				// An origin counts as contested when it holds blocks of the other side: the Axis
				// checks Allied blocks and the Allies check Axis blocks.
				bool enemyUnits = (player == GameController.playerType.AxisPlayer) ? (gameStateInfoProvider.GetRegionsAlliedBlockList(region).Count > 0) : (gameStateInfoProvider.GetRegionsAxisBlockList(region).Count > 0);
				bool adjacent = false;
				if (enemyUnits) 
				{
					ruleString = "Airborne Assaults can only be made from uncontested areas, see 7.3 Airborne Assault";
					return false;
				}
				// An origin is in range if it borders the drop zone directly, or borders a land
				// region that reaches the drop zone by a connection other than AirConnection. Only
				// that second edge's connection type is tested.
				if (MapInfo.AreRegionsAdjacent(region, dropZoneRegion)) 
				{
					adjacent = true;
				} 
				else 
				{
					foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(region)) 
					{
						// An edge can store the origin as either its start or its end, so the
						// other endpoint is taken as the intermediate region.
						MapInfo.RegionID checkedRegion = (edge.Start.RegionID == region) ? edge.End.RegionID : edge.Start.RegionID;
						if (MapInfo.IsLandRegion(checkedRegion)) 
						{
							if (MapInfo.AreRegionsAdjacent(checkedRegion, dropZoneRegion)) 
							{
								Edge<Region, Adjacency> edge2 = default(Edge<Region, Adjacency>);
								// GetEdge fills edge2 through the ref parameter and returns
								// whether an edge exists.
								if (MapInfo.GetEdge(ref edge2, checkedRegion, dropZoneRegion)) 
								{
									if (((LandToLandAdjacency) edge2.Data).ConnectionType != LandToLandAdjacency.LandConnectionType.AirConnection) 
									{
										adjacent = true;
										break;
									}
								}
							}
						}
					}
				}
				if (!adjacent) 
				{
					ruleString = "Airborne units must be within 2 areas of the destination region, see 7.3 Airborne Assault";
					return false;
				}
				if (gameStateInfoProvider.GetCurrentWeatherAtRegion(region) != GameState.Weather.Clear && gameStateInfoProvider.GetCurrentWeatherAtRegion(region) != GameState.Weather.LightMud) 
				{
					ruleString = "Airborne Assault can only be made from areas that currently have clear weather or Lt Mud, see 7.3 Airborne Assault";
					return false;
				}
				// Each block must first pass the base class's operation limit check, which may set
				// its own ruleString. It must then be at full strength and in supply.
				foreach (AirborneBlock block in airborneBlocksAssaulting[region]) 
				{
					if (!(IsWithinOperationLimits(
						gameStateInfoProvider, region, DropZone, block, ref ruleString)))
						return false;
					if (block.CurrentStrength < block.MaxStrength) 
					{
						ruleString = "Only full strength airborne blocks may participate in an airborne assault, see 7.3 Airborne Assault";
						return false;
					}
					if (block.OutOfSupply) 
					{
						ruleString = "Only in supply airborne blocks may participate in an airborne assault, see 7.3 Airborne Assault";
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// do actual airborne drop
		/// </summary>
		protected override void ProcessMove(GameState gameState) 
		{
			LandRegionState dropZoneState = (LandRegionState) gameState.GetRegionState(dropZoneRegion);
			foreach (MapInfo.RegionID region in airborneBlocksAssaulting.Keys) 
			{
				LandRegionState startingState = (LandRegionState) gameState.GetRegionState(region);
				foreach (AirborneBlock airborneBlock in airborneBlocksAssaulting[region]) 
				{
					// The block is found in the origin by owner, type, strengths and supply state
					// rather than by reference. The block returned is the one placed in the drop
					// zone.
					Block existingBlock = startingState.RemoveBlock(
						airborneBlock.CountryOwner, airborneBlock.getBlockType(), (int) airborneBlock.CurrentStrength, (int) airborneBlock.MaxStrength, airborneBlock.OutOfSupply);
					dropZoneState.AddBlock(existingBlock);
				}
			}
			// Runs after every block has landed. If enemy blocks remain, the drop zone is flagged
			// for a new airborne battle; otherwise it changes control.
			if (player == GameController.playerType.AxisPlayer) 
			{
				if (dropZoneState.AnyAlliedBlocksRemaining(gameState)) 
				{
					dropZoneState.NewBattleState = LandRegionState.NewBattleStatus.newAirborneBattle;
				} 
				else 
				{
					// The break stops after the first block of each region, but the outer loop
					// visits every region. The owner of the first block in the last region
					// enumerated is therefore left in control.
					foreach (MapInfo.RegionID region in airborneBlocksAssaulting.Keys) 
					{
						foreach (AirborneBlock airborneBlock in airborneBlocksAssaulting[region]) 
						{
							dropZoneState.CountryControl = airborneBlock.CountryOwner;
							break;
						}
					}
				}
			} 
			else // playerType.AlliedPlayer
			{
				if (dropZoneState.AnyAxisBlocksRemaining(gameState)) 
				{
					dropZoneState.NewBattleState = LandRegionState.NewBattleStatus.newAirborneBattle;
				} 
				else 
				{
					foreach (MapInfo.RegionID region in airborneBlocksAssaulting.Keys) 
					{
						foreach (AirborneBlock airborneBlock in airborneBlocksAssaulting[region]) 
						{
							dropZoneState.CountryControl = airborneBlock.CountryOwner;
							// For four particular drop zones, the linked region (Tobruk,
							// Sevastopol, Leningrad or Gibraltar) also goes to the same country if
							// it holds no Axis blocks. This happens only on the Allied side.
							if (dropZoneRegion == MapInfo.RegionID.Marmarica) 
							{
								LandRegionState tobrukState = (LandRegionState) gameState.GetRegionState(MapInfo.RegionID.Tobruk);
								if (!(tobrukState.AnyAxisBlocksRemaining(gameState))) 
								{
									tobrukState.CountryControl = airborneBlock.CountryOwner;
								}
							} 
							else if (dropZoneRegion == MapInfo.RegionID.Crimea) 
							{
								LandRegionState sevastopolState = (LandRegionState) gameState.GetRegionState(MapInfo.RegionID.Sevastopol);
								if (!(sevastopolState.AnyAxisBlocksRemaining(gameState))) 
								{
									sevastopolState.CountryControl = airborneBlock.CountryOwner;
								}
							} 
							else if (dropZoneRegion == MapInfo.RegionID.Novgorod) 
							{
								LandRegionState leningradState = (LandRegionState) gameState.GetRegionState(MapInfo.RegionID.Leningrad);
								if (!(leningradState.AnyAxisBlocksRemaining(gameState))) 
								{
									leningradState.CountryControl = airborneBlock.CountryOwner;
								}
							} 
							else if (dropZoneRegion == MapInfo.RegionID.Andalucia) 
							{
								LandRegionState gibraltarState = (LandRegionState) gameState.GetRegionState(MapInfo.RegionID.Gibraltar);
								if (!(gibraltarState.AnyAxisBlocksRemaining(gameState))) 
								{
									gibraltarState.CountryControl = airborneBlock.CountryOwner;
								}
							}
							break;
						}
					}
				}
			}
			// Spent once per participating country, whether or not a battle follows.
			foreach (MapInfo.CountryID country in countriesParticipating.Keys) 
			{
				gameState.SpendSpecialAction(country);
			}
		}

		/// <summary>
		/// adds the dropped blocks to the drop zone's list, or removes them from their embarkation region's list
		/// </summary>
		public virtual void ProcessBlockListModification(List<Block> listToModify, MapInfo.RegionID region, bool processDrop) 
		{
			// The caller's list is edited in place. For the drop zone it grows only when
			// processDrop is true; for an embarkation region one matching entry per airborne block
			// is removed. Any other region is left unchanged.
			if (region == dropZoneRegion) 
			{
				if (processDrop) 
				{
					foreach (MapInfo.RegionID airborneRegion in airborneBlocksAssaulting.Keys) 
				{
						foreach (AirborneBlock airborneBlock in airborneBlocksAssaulting[airborneRegion]) 
						{
							// Each block is added as the result of Copy with Moved set, so the
							// list shows these blocks as having moved this phase.
							Block addedBlock = airborneBlock.Copy();
							addedBlock.Moved = true;
							listToModify.Add(addedBlock);
						}
					}
				}
			} 
			else 
			{
				foreach (MapInfo.RegionID airborneRegion in airborneBlocksAssaulting.Keys) 
				{
					if (region == airborneRegion) 
					{
						foreach (AirborneBlock airborneBlock in airborneBlocksAssaulting[airborneRegion]) 
						{
							foreach (Block removedBlock in listToModify) 
							{
								// Matches by Equals. The break after Remove is required: changing
								// a List while enumerating it makes the next step of the foreach
								// throw InvalidOperationException.
								if (removedBlock.Equals(airborneBlock)) 
								{
									listToModify.Remove(removedBlock);
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// check if required
		/// </summary>
		public bool IsSpecialActionRequiredOfCountry(MapInfo.CountryID country) 
		{
			// True for any country with at least one block in this move.
			return countriesParticipating.ContainsKey(country);
		}

		/// <summary>
		/// serialises the move into an xml node
		/// </summary>
		public override XmlNode Serialise(XmlDocument xml)
		{
			// The local XML variables reuse the field names, so the fields are reached through
			// this. The element and attribute names written here are the ones Deserialise reads
			// back.
			XmlNode move = xml.CreateElement("Move");
			XmlNode airborneBlocksAssaulting = xml.CreateElement("airborneBlocksAssaulting");
			XmlNode countriesParticipating = xml.CreateElement("countriesParticipating");
			XmlAttribute typeAttribute = xml.CreateAttribute("Type");
			XmlAttribute breakThroughMove = xml.CreateAttribute("breakThroughMove");
			XmlAttribute player = xml.CreateAttribute("player");
			XmlAttribute dropZoneRegion = xml.CreateAttribute("dropZoneRegion");
			move.AppendChild(gameTurn.Serialise(xml));
			typeAttribute.Value = this.GetType().ToString();
			breakThroughMove.Value = this.breakThroughMove.ToString();
			// Enum names are written rather than numbers, so Deserialise can recover them with
			// Enum.Parse.
			player.Value = Enum.GetName(this.player.GetType(), this.player);
			dropZoneRegion.Value = Enum.GetName(this.dropZoneRegion.GetType(), this.dropZoneRegion);
			foreach (MapInfo.RegionID region in this.airborneBlocksAssaulting.Keys) 
			{
				XmlNode listElement = xml.CreateElement("airborneBlockAssaulting");
				XmlAttribute region2 = xml.CreateAttribute("RegionID");
				region2.Value = Enum.GetName(region.GetType(), region);
				listElement.Attributes.Append(region2);
				foreach (AirborneBlock airborneBlock in this.airborneBlocksAssaulting[region]) 
				{
					listElement.AppendChild(airborneBlock.Serialise(xml));
				}
				airborneBlocksAssaulting.AppendChild(listElement);
			}
			move.AppendChild(airborneBlocksAssaulting);
			foreach (MapInfo.CountryID country in this.countriesParticipating.Keys) 
			{
				// Only true entries are written; since every stored value is true, each country is
				// written.
				if ((bool) this.countriesParticipating[country]) 
				{
					XmlNode countryElement = xml.CreateElement("CountryID");
					countryElement.InnerText = Enum.GetName(country.GetType(), country);
					countriesParticipating.AppendChild(countryElement);
				}
			}
			move.AppendChild(countriesParticipating);
			move.Attributes.Append(typeAttribute);
			move.Attributes.Append(breakThroughMove);
			move.Attributes.Append(player);
			move.Attributes.Append(dropZoneRegion);
			return move;
		}

		/// <summary>
		/// rebuilds the move from an xml node
		/// </summary>
		public static Move Deserialise(XmlNode node) 
		{
			// Only accepts a Move element whose Type attribute matches this class's full name;
			// anything else throws InvalidOperationException.
			if (((node.Attributes["Type"].Value == typeof(AirborneAssaultOperationalMove).ToString())) && node.Name == "Move") 
			{
				XmlNode countries = node.SelectSingleNode("countriesParticipating");
				XmlNode airborne = node.SelectSingleNode("airborneBlocksAssaulting");
				GameTurn tempGameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
				AirborneAssaultOperationalMove move = new AirborneAssaultOperationalMove(tempGameTurn.CurrentGameDate, tempGameTurn.CurrentGamePhase, (MapInfo.RegionID) Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["dropZoneRegion"].Value), (GameController.playerType) Enum.Parse(typeof(GameController.playerType), node.Attributes["player"].Value));
				// The constructor fixed the sub-phase, so the stored one is copied over it here
				// and again at the end.
				move.gameTurn.CurrentGameSubPhase = tempGameTurn.CurrentGameSubPhase;
				move.breakThroughMove = Boolean.Parse(node.Attributes["breakThroughMove"].Value);
				// Each airborneBlockAssaulting element becomes one region key. A repeated RegionID
				// makes Dictionary.Add throw ArgumentException. Every child node must deserialise
				// to an AirborneBlock or the cast throws.
				foreach (XmlNode listElement in airborne) 
				{
					MapInfo.RegionID region = (MapInfo.RegionID) Enum.Parse(typeof(MapInfo.RegionID), listElement.Attributes["RegionID"].Value);
					move.airborneBlocksAssaulting.Add(region, new List<AirborneBlock>());
					foreach (XmlNode node1 in listElement) 
					{
						move.airborneBlocksAssaulting[region].Add((AirborneBlock) Block.Deserialise(node1));
					}
				}
				foreach (XmlNode node2 in countries) 
				{
					// Countries are restored straight from the XML rather than worked out again
					// from the blocks.
					move.countriesParticipating.Add((MapInfo.CountryID) Enum.Parse(typeof(MapInfo.CountryID), node2.InnerText), true);
				}
				move.gameTurn.CurrentGameSubPhase = tempGameTurn.CurrentGameSubPhase;
				return move;
			}
			throw new System.InvalidOperationException();
		}

		/// <summary>
		/// returns a tree of airborne blocks that are participating in the drop
		/// </summary>
		public override TreeNode GetMoveTreeNode(TreeView treeView) 
		{
			// Builds a three-level tree: the drop zone at the root, one node per origin region,
			// and one leaf per block.
			TreeNode operationNode = new TreeNode("Airborne Assault in " + MapInfo.GetRegionName(dropZoneRegion));
			foreach (MapInfo.RegionID region in airborneBlocksAssaulting.Keys) 
			{
				TreeNode regionNode = new TreeNode("Unit(s) coming from " + MapInfo.GetRegionName(region));
				foreach (AirborneBlock airborneBlock in airborneBlocksAssaulting[region]) 
				{
					TreeNode blockNode = new TreeNode("Airborne Block");
					// Block face images are cached in the tree view's ImageList under the block's
					// key. A bitmap is painted only the first time a key is seen; later blocks
					// reuse its index.
					if (!(treeView.ImageList.Images.ContainsKey(airborneBlock.GetTreeViewImageListKey(true)))) 
					{
						Bitmap blockImage = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
						Graphics graphics = System.Drawing.Graphics.FromImage(blockImage);
						PlayingPieceGraphics.PaintBlockFace(
							graphics, airborneBlock, new System.Drawing.Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height), true);
						treeView.ImageList.Images.Add(airborneBlock.GetTreeViewImageListKey(true), blockImage);
					}
					blockNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(airborneBlock.GetTreeViewImageListKey(true));
					blockNode.SelectedImageIndex = blockNode.ImageIndex;
					regionNode.Nodes.Add(blockNode);
				}
				operationNode.Nodes.Add(regionNode);
			}
			return operationNode;
		}

		/// <summary>
		/// generates the text that will go across the network about the air drop
		/// </summary>
		/// <returns>a description of the drop zone and the blocks coming from each region</returns>
		public override string GetStringForNetworkMessage()
		{
			// Uses enum names rather than GetRegionName. With two blocks from region A and one
			// from region B, this gives "Airborne Drop In Z with 2 Block(s) from A, 1 Block(s)
			// from B".
			string networkString = "Airborne Drop In " + Enum.GetName(typeof(MapInfo.RegionID), dropZoneRegion) + " with ";
			bool first = true;
			foreach (MapInfo.RegionID region in airborneBlocksAssaulting.Keys)
			{
				// The first flag puts a comma before every entry except the first.
				if (!first)
					networkString += ", ";
				else
					first = false;

				networkString += (airborneBlocksAssaulting[region] as List<AirborneBlock>).Count.ToString() + " Block(s) from ";
				networkString += Enum.GetName(typeof(MapInfo.RegionID), region);
			}			
			return networkString;
		}
	}
}
