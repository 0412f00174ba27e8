using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

namespace EuropeEngulfed.NET
{
	internal static class Program
	{
		[STAThread]
		private static void  Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			
			SplashScreen splashScreen = new SplashScreen();
			splashScreen.Show();
			// Pumps messages so the splash screen paints before the slow loading below blocks the
			// UI thread.
			Application.DoEvents();

			// Map data is loaded before graphics and the main form, which depend on it.
			MapInfo.InitialiseMapInfo();

			// If the piece graphics fail to load, Main returns and the application exits without
			// showing the main form.
			if (EEGraphics.InitialisePlayingPieceGraphics())
			{
				// Loading ok so run the form:-
				Application.Run(new EuropeEngulfedNETForm());
			}
		}
	}

	internal class SeaRegion : Region
	{
		/// <summary>
		/// Sea regions always join the map graph, so movement edges to and from them exist.
		/// </summary>
		override public bool shouldBeAddedToMapGraph()
		{
			return true;
		}
		
		/// <summary>
		/// Determines whether the region is a land region.
		/// </summary>
		override public bool IsLandRegion()
		{
			return false;
		}
		
		/// <summary>
		/// Determines whether the region is a sea region.
		/// </summary>
		override public bool IsSeaRegion()
		{
			return true;
		}
		
		/// <summary>
		/// Public constructor.
		/// </summary>
		/// <param name="EERegionID">MapInfo.RegionID - unique region identifier.</param>
		/// <param name="name">string - name of the region.</param>
		public SeaRegion(MapInfo.RegionID EERegionID, string name)
		{
			this.name = name;
			this.EERegionID = EERegionID;
		}
	}

	/// <summary>
	/// Used for operational moves
	/// </summary>
	abstract class OperationalMove : Move
	{
		protected bool breakThroughMove = false;

		public OperationalMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase) : base(gameDate, gamePhase, gameSubPhase) { }

		public static bool CheckRussianRequirementToOccupyRegionsAfterBrestLitovskTreaty(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString, MapInfo.RegionID targetRegionID, bool breakThrough)
		{
			// Rule 9.25 says:-
			// Retreat/advance: The effect of this pact is to allow Soviet forces to
			// occupy the Baltic States, Brest-Litovsk, Lvov, and Bessarabia.
			// The Soviets must exercise this option, and must move ground forces into
			// these areas as soon as possible. Units may advance into these regions
			// for free (breakthroughs are allowed), but must stop once they reach
			// the region. Units ending their retreat may not be forced to retreat again.

			if (!breakThrough && gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.Poland) && !gameStateInfoProvider.HasGermanyAndUSSRBeenAtWarSinceStartOfTurn())
			{
				bool rulesbroken = false;

				// build an array of the regions the treaty lets the Soviets occupy.
				MapInfo.RegionID[] zones = new MapInfo.RegionID[6] {
					MapInfo.RegionID.Estonia,
					MapInfo.RegionID.Latvia,
					MapInfo.RegionID.Lithuania,
					MapInfo.RegionID.BrestLitovsk,
					MapInfo.RegionID.Lvov,
					MapInfo.RegionID.Bessarabia };

				foreach (MapInfo.RegionID zone in zones)
				{
					LandRegion tempLandRegion = (LandRegion)MapInfo.GetRegion(zone);
					// A zone still controlled by its original country has not yet been occupied,
					// so the duty still applies to it.
					if (gameStateInfoProvider.GetRegionControl(zone) == tempLandRegion.OriginalCountry)
					{
						// Moving into any unoccupied pact zone satisfies the rule at once, even if
						// blocks elsewhere could have reached other zones.
						if (targetRegionID != zone)
						{
							foreach (Edge<Region, Adjacency> edge in MapInfo.GetEdgesFromRegion(zone))
							{
								if (edge.Data is LandToLandAdjacency)
								{
									// Edges may be stored in either direction, so the neighbour is
									// whichever end is not the zone itself.
									MapInfo.RegionID adjacentRegionID = edge.Start.RegionID == zone ? edge.End.RegionID : edge.Start.RegionID;
									List<Block> sovietBlocks = gameStateInfoProvider.GetRegionsAlliedBlockList(adjacentRegionID);
									foreach (Block block in sovietBlocks)
									{
										// Any unmoved Allied block next to an unoccupied zone
										// could still occupy it. A move elsewhere is refused until
										// it does. The rule text names the last such neighbour
										// found.
										if (!block.Moved)
										{
											ruleString = "9.25 SOVIET/GERMAN NON-AGGRESSION PACT:... The effect of this pact is to allow Soviet forces to occupy the Baltic States, Brest-Litovsk, Lvov, and Bessarabia. The Soviets must exercise this option, and must move ground forces into these areas as soon as possible. Units could occupy " + MapInfo.GetRegionName(zone) + " from " + MapInfo.GetRegionName(adjacentRegionID) + ".";
											rulesbroken = true;
										}
									}
								}
							}
						}
						else
							return true;
					}
				}
				if (rulesbroken)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true when the move is blocked, and fills ruleString with the rule that blocks
		/// it.
		/// </summary>
		protected bool moveBlockedByBreakthroughWeather(MapInfo.RegionID region, ref string ruleString, IGameStateInfoProvider gameInfoProvider)
		{
			// Weather only matters for breakthrough moves. Ordinary moves are never blocked here.
			if (breakThroughMove)
			{
				// The default of Clear applies if the region's weather zone matches none of the
				// three cases, so the move is then not blocked.
				GameState.Weather weather = GameState.Weather.Clear;

				// The cast assumes a land region. A sea region ID here would throw.
				LandRegion regionForMove = (LandRegion)MapInfo.GetRegion(region);

				switch (regionForMove.WeatherZone)
				{
					case MapInfo.weatherZone.easternZone:
						weather = gameInfoProvider.GetCurrentEasternWeather();
						break;

					case MapInfo.weatherZone.southernZone:
						weather = gameInfoProvider.GetCurrentSouthernWeather();
						break;

					case MapInfo.weatherZone.westernZone:
						weather = gameInfoProvider.GetCurrentWesternWeather();
						break;
				}

				if (weather == GameState.Weather.Mud)
				{
					ruleString = "1.13 MUD...No Breakthrough Movement Phases (Operational or Strategic) are allowed into or out of any area experiencing mud.";
					return true;
				}
				if (weather == GameState.Weather.LightMud)
				{
					ruleString = "1.14 LIGHT MUD (LT. MUD)...no Breakthrough Movement Phases (Operational or Strategic) are allowed into or out of any area experiencing Lt Mud.";
					return true;
				}
			}
			return false;
		}

		protected static bool CanPieceLeaveContestedRegion(IGameStateInfoProvider gameStateProvider, PlayingPiece pieceMoving, MapInfo.RegionID regionMovingFrom, MapInfo.RegionID regionMovingTo, ref string ruleString, bool retreatFromCombatMove)
		{
			bool axisPiece = gameStateProvider.IsAxisCountry(pieceMoving.CountryOwner);
			bool destinationRegionAlliedControlled = false;

			if (axisPiece)
				destinationRegionAlliedControlled = gameStateProvider.IsAxisCountry(gameStateProvider.GetRegionControl(regionMovingTo));
			else
				destinationRegionAlliedControlled = gameStateProvider.IsAlliedCountry(gameStateProvider.GetRegionControl(regionMovingTo));

			// First.. a) If the moving unit is leaving the area to an area that is controlled by the opposing
			// faction, that is also not contested, then this option is not valid.
			if (destinationRegionAlliedControlled)
			{
				if (pieceMoving is GroundSupportUnit)
				{
					bool regionIsContestedWithEnemyBlock = true;

					if (axisPiece)
						regionIsContestedWithEnemyBlock = gameStateProvider.GetRegionsAlliedBlockList(regionMovingTo).Count > 0;
					else
						regionIsContestedWithEnemyBlock = gameStateProvider.GetRegionsAxisBlockList(regionMovingTo).Count > 0;

					if (!regionIsContestedWithEnemyBlock)
						return true;
					
					ruleString = "Moving out of contested area to another contested area: 5.14 Units may leave a contested area if both of the following conditions...a)";
					return false;
				}
				
				bool enoughRearGuardLeft = false;
				// Must leave enough forces behind to fulfill the rule....
				Block blockBeingMoved = (Block)pieceMoving;

				int currentFriendlyUnitStrengthInFromRegion = 0;
				int currentEnemyUnitsInFromRegion = 0;

				List<Block> moveFromAlliedBlocks;

				if (axisPiece)
					moveFromAlliedBlocks = gameStateProvider.GetRegionsAxisBlockList(regionMovingFrom);
				else
					moveFromAlliedBlocks = gameStateProvider.GetRegionsAlliedBlockList(regionMovingFrom);

				foreach (Block block in moveFromAlliedBlocks)
				{
					currentFriendlyUnitStrengthInFromRegion += (int)block.CurrentStrength;
				}
				// The moving block's own strength is removed so that only what stays behind counts
				// as the rearguard.
				currentFriendlyUnitStrengthInFromRegion -= (int)blockBeingMoved.CurrentStrength;

				if (axisPiece)
					currentEnemyUnitsInFromRegion = gameStateProvider.GetRegionsAlliedBlockList(regionMovingFrom).Count;
				else
					currentEnemyUnitsInFromRegion = gameStateProvider.GetRegionsAxisBlockList(regionMovingFrom).Count;

				if (currentFriendlyUnitStrengthInFromRegion >= currentEnemyUnitsInFromRegion)
					enoughRearGuardLeft = true;
				else
				{
					// a special action spent to retreat without rearguard means that the player need not
					// leave a rearguard...
					List<MapInfo.CountryID> countriesThatHaveSpentSAForNotLeavingARear = gameStateProvider.GetCountriesThatHaveSpentSARetreatFromCombatWithoutRearGuard(regionMovingFrom);
					
					if (axisPiece)
					{
						// Italy spends its own special action. Every other Axis piece relies on a
						// German one.
						if (pieceMoving.CountryOwner == MapInfo.CountryID.Italy)
						{
							if (countriesThatHaveSpentSAForNotLeavingARear.Contains(MapInfo.CountryID.Italy))
								enoughRearGuardLeft = true;
						}
						else
						{
							if (countriesThatHaveSpentSAForNotLeavingARear.Contains(MapInfo.CountryID.Germany))
								enoughRearGuardLeft = true;
						}
					}
					else
					{
						switch (pieceMoving.CountryOwner)
						{
							case MapInfo.CountryID.France:
								if (countriesThatHaveSpentSAForNotLeavingARear.Contains(MapInfo.CountryID.France))
									enoughRearGuardLeft= true;
								break;

							case MapInfo.CountryID.USSR:
								if (countriesThatHaveSpentSAForNotLeavingARear.Contains(MapInfo.CountryID.USSR))
									enoughRearGuardLeft = true;
								break;

							case MapInfo.CountryID.USA:
								if (countriesThatHaveSpentSAForNotLeavingARear.Contains(MapInfo.CountryID.USA))
									enoughRearGuardLeft = true;
								break;

							// Any Allied owner other than France, the USSR and the USA relies on a
							// British special action.
							default:
								if (countriesThatHaveSpentSAForNotLeavingARear.Contains(MapInfo.CountryID.GreatBritain))
									enoughRearGuardLeft = true;
								break;
						}
					}
				}

				// Retreating from combat doesn't need to leave a rearguard
				if (retreatFromCombatMove)
					enoughRearGuardLeft = true;

				if (enoughRearGuardLeft)
				{
					bool regionIsContestedWithEnemyBlock = true;

					// Now check to see if move-to is contested area too, because if it is, this move is not allowed....
					if (axisPiece)
						regionIsContestedWithEnemyBlock = gameStateProvider.GetRegionsAlliedBlockList(regionMovingTo).Count > 0;
					else
						regionIsContestedWithEnemyBlock = gameStateProvider.GetRegionsAxisBlockList(regionMovingTo).Count > 0;

					if (!regionIsContestedWithEnemyBlock)
						return true;
					else
					{
						ruleString = "Moving out of contested area to another contested area: 5.14 Units may leave a contested area if both of the following conditions...a)";
						return false;
					}
				}
				else
				{
					// b) leaving a contested area (after taking this into account, any friendly
					// (land or sea - but not air) unit remaining in area can outnumber the
					// friendly unit about to leave the area.
					ruleString = "Insufficient rear-guard left behind see: 5.14 Units may leave a contested area if both of the following conditions...b)";
					return false;
				}
			}

			// Reached only when the destination is not controlled by the mover's faction, which is
			// always refused, even on a retreat from combat.
			ruleString = "Moving piece out of contested area into non-friendly controlled area see: 5.14 Units may leave a contested area if both of the following conditions";
			return false;
		}

		protected static bool CanPieceLeaveContestedRegionForDoubleMovement(
			IGameStateInfoProvider gameStateProvider, 
			PlayingPiece pieceMoving, 
			MapInfo.RegionID regionMovingFrom, 
			MapInfo.RegionID inBetweenRegion, 
			MapInfo.RegionID regionMovingTo, 
			ref string ruleString)
		{
			
			// first check the moving from the current region is legal just like a normal move
			if (!CanPieceLeaveContestedRegion(gameStateProvider, pieceMoving, regionMovingFrom, inBetweenRegion, ref ruleString, false))
			{
				return false;
			}

			bool axisPiece = gameStateProvider.IsAxisCountry(pieceMoving.CountryOwner);
			bool destinationRegionAlliedControlled = false;

			// you cannot go into an enemy controlled non contested area with double movement
			if (axisPiece)
				destinationRegionAlliedControlled = gameStateProvider.IsAxisCountry(gameStateProvider.GetRegionControl(regionMovingTo));
			else
				destinationRegionAlliedControlled = gameStateProvider.IsAlliedCountry(gameStateProvider.GetRegionControl(regionMovingTo));

			// First.. a) If the moving unit is leaving the area to an area that is controlled by the opposing
			// faction, that is also not contested, then this option is not valid.
			if (destinationRegionAlliedControlled)
			{
				bool regionIsContestedWithEnemyBlock = true;

				// Now check to see if move-to is contested area too, because if it is, this move is not allowed....
				if (axisPiece)
					regionIsContestedWithEnemyBlock = gameStateProvider.GetRegionsAlliedBlockList(regionMovingTo).Count > 0;
				else
					regionIsContestedWithEnemyBlock = gameStateProvider.GetRegionsAxisBlockList(regionMovingTo).Count > 0;

				if (!regionIsContestedWithEnemyBlock)
				{
					return true;
				}
				ruleString = "Moving out of contested area to another contested area: 5.14 Units may leave a contested area if both of the following conditions...a)";
			}
			else
			{
				ruleString = "Moving piece out of contested area into non-friendly controlled area see: 5.14 Units may leave a contested area if both of the following conditions";
			}

			return false;
		}
	}

	class SpendSAForRetreatWithoutRearGuard : OperationalMove
	{
		private MapInfo.RegionID regionSpentIn;
		
		// keep a separate country variable for the country that spends, don't rely on values in gameState etc.
		private MapInfo.CountryID countryThatHasSpent;

		public SpendSAForRetreatWithoutRearGuard(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameTurn.GameSubPhase gameSubPhase, MapInfo.RegionID regionID, MapInfo.CountryID country)
			: base(gameDate, gamePhase, gameSubPhase)
		{
			regionSpentIn = regionID;

			countryThatHasSpent = country;
		}

		public MapInfo.RegionID RegionSpentIn
		{
			get
			{
				return regionSpentIn;
			}
		}

		public MapInfo.CountryID CountrySpent
		{
			get
			{
				return countryThatHasSpent;
			}
		}

		/// <summary>
		/// The special action may only be spent where enemy blocks share the region, meaning it is
		/// contested, seen from the spending country's faction.
		/// </summary>
		public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
		{
			if (gameStateInfoProvider.IsAxisCountry(countryThatHasSpent))
			{
				if (gameStateInfoProvider.GetRegionsAlliedBlockList(regionSpentIn).Count > 0)
					return true;
				else
					ruleString = "Can only spend a special action to retreat without rearguard from a region that is contested";
			}
			else
			{
				if (gameStateInfoProvider.GetRegionsAxisBlockList(regionSpentIn).Count > 0)
					return true;
				else
					ruleString = "Can only spend a special action to retreat without rearguard from a region that is contested";
			}
			return false;
		}

		protected override void ProcessMove(GameState gameState)
		{
			gameState.SpendSpecialAction(countryThatHasSpent);
		}

		public override XmlNode Serialise(XmlDocument xml)
		{
			XmlNode node = xml.CreateElement("Move");
			XmlAttribute typeAttribute = xml.CreateAttribute("Type");
			XmlAttribute breakThroughAttribute = xml.CreateAttribute("breakThroughMove");
			XmlAttribute regionAttribute = xml.CreateAttribute("regionSpentIn");
			XmlAttribute countrySpentAttribute = xml.CreateAttribute("countryThatHasSpent");

			// Deserialise reads the child GameTurn element and these attribute names, so the two
			// methods must stay in step.
			node.AppendChild(gameTurn.Serialise(xml));
			typeAttribute.Value = this.GetType().ToString();
			breakThroughAttribute.Value = breakThroughMove.ToString();
			// Enum names are written rather than numbers, so Enum.Parse on load depends on the
			// enum members keeping their names.
			regionAttribute.Value = System.Enum.GetName(this.regionSpentIn.GetType(), regionSpentIn);
			countrySpentAttribute.Value = System.Enum.GetName(this.countryThatHasSpent.GetType(), countryThatHasSpent);

			node.Attributes.Append(typeAttribute);
			node.Attributes.Append(breakThroughAttribute);
			node.Attributes.Append(regionAttribute);
			node.Attributes.Append(countrySpentAttribute);

			return node;
		}

		public static Move Deserialise(XmlNode node)
		{
			// Throws when the node is not a Move of this exact type, so callers must pick the
			// right Deserialise for each node.
			if ((node.Attributes["Type"].Value == typeof(SpendSAForRetreatWithoutRearGuard).ToString()) && (node.Name == "Move")) 
			{
				// Load the game turn
				GameTurn gameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

				// Load the move
				SpendSAForRetreatWithoutRearGuard moveToReturn =
						new SpendSAForRetreatWithoutRearGuard(gameTurn.CurrentGameDate,
							gameTurn.CurrentGamePhase, gameTurn.CurrentGameSubPhase,
							(MapInfo.RegionID)System.Enum.Parse(typeof(MapInfo.RegionID), node.Attributes["regionSpentIn"].Value), 
								(MapInfo.CountryID)System.Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["countryThatHasSpent"].Value));
				// breakThroughMove is restored after construction because the constructor leaves
				// it false.
				moveToReturn.breakThroughMove = Boolean.Parse(node.Attributes["breakThroughMove"].Value);
				return moveToReturn;
			}
			throw new InvalidOperationException();
		}

		public override TreeNode GetMoveTreeNode(TreeView treeView)
		{
			TreeNode spentSANode = new TreeNode(
				System.Enum.GetName(countryThatHasSpent.GetType(), countryThatHasSpent) + " Special Action spent of for retreat without rearguard");
			
			// Each country's special action icon is drawn once and cached in the shared image list
			// under its key, then reused by index.
			if (!treeView.ImageList.Images.ContainsKey(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(countryThatHasSpent)))
			{
				Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
				// The Graphics object is not disposed here.
				Graphics g = Graphics.FromImage(bitmap);
				
				PlayingPieceGraphics.PaintSpecialActionsFace(g, countryThatHasSpent, new Rectangle(0, 0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));

				treeView.ImageList.Images.Add(
					PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(countryThatHasSpent), bitmap);
			}
			
			spentSANode.ImageIndex = treeView.ImageList.Images.IndexOfKey(PlayingPieceGraphics.GetTreeViewImageListKeyForSpecialAction(countryThatHasSpent));
			spentSANode.SelectedImageIndex = spentSANode.ImageIndex;

			return spentSANode;
		}

		public override string GetStringForNetworkMessage()
		{
			return "Spent " + MapInfo.GetCountryAdjective(countryThatHasSpent) + " Special Action to retreat without rearguard from " + Enum.GetName(typeof(MapInfo.RegionID), regionSpentIn);
		}
    }
}
