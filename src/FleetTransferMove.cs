/*
 * Moves one fleet point of a country from one sea region to an adjacent one. IsLegal checks the
 * fleet's country, adjacency among the Baltic, Atlantic and Mediterranean, the German-only Baltic
 * rule, the Axis passage conditions, a friendly port bordering the destination and the per-turn
 * transfer limits, and writes the reason for any refusal into ruleString. ProcessMove removes a
 * transport-capable fleet point of that country at the source and adds a new point, marked without
 * transport, at the destination. Serialise and Deserialise round-trip the move through a "Move"
 * element that holds enum names as attributes, and the last two methods describe the move for the
 * tree view and network messages.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using static EuropeEngulfed.NET.GameTurn;
using static EuropeEngulfed.NET.MapInfo;
using System.Xml;


namespace EuropeEngulfed.NET
{
	internal class FleetTransferMove : Move
	{
		#region Fields
		/// <summary>
		/// Assigned only in the constructor, so a move keeps the regions and country it was built
		/// with.
		/// </summary>
		RegionID seaRegionIDFrom, seaRegionIDTo;
		CountryID countryOfFleet;
		#endregion

		#region Constructors
		public FleetTransferMove(GameDate gameDate, GamePhase gamePhase, GameSubPhase subPhase, 
			RegionID seaRegionIDFrom, RegionID seaRegionIDTo, CountryID countryOfFleet) : base(gameDate, gamePhase,subPhase)
		{
			this.seaRegionIDFrom = seaRegionIDFrom;
			this.seaRegionIDTo = seaRegionIDTo;
			this.countryOfFleet = countryOfFleet;
		}
		#endregion
		
		#region Properties	

            public RegionID SeaRegionIDFrom
            {
                get{return seaRegionIDFrom;}
            }
		
            public RegionID SeaRegionIDTo
            {
                get{return seaRegionIDTo;}
            }
		
            public CountryID CountryOfFleet
            {
                get{return countryOfFleet;}
            }
                
            #endregion
	
		#region Move Overrides
		protected override void ProcessMove(GameState gameState)
		{
			// Both casts throw InvalidCastException unless the IDs name regions whose state is a
			// SeaRegionState.
			SeaRegionState sourceRegionState = (SeaRegionState)gameState.GetRegionState(seaRegionIDFrom);
			SeaRegionState destinationRegionState = (SeaRegionState)gameState.GetRegionState(seaRegionIDTo);
			
			//Remove a FleetPoint of this country at the source of this move
			for(int i = 0; sourceRegionState.GetFleetPointAt(i) != null; i++)
			{
				// The loop stops at the first null from GetFleetPointAt, so that call is what
				// marks the end of the region's fleet points.
				FleetPoint fp = sourceRegionState.GetFleetPointAt(i);
                // Points marked WithoutTransport are skipped, so a point that arrived by an
                // earlier transfer (see below) is never the one taken away.
                if (fp.WithoutTransport)
                {
                    continue;
                }
                if (fp.CountryOwner == this.countryOfFleet)
                {
					sourceRegionState.RemoveFleetPoint(fp);
					// Only one point moves, and removing from the collection shifts the indices,
					// so the loop must stop right after the first removal.
					break;
                }
			}
			// Axis points change nationality in two cases. An Italian point leaving the
			// Mediterranean arrives as German. A German point going from the Atlantic to the
			// Mediterranean arrives as Italian. Every other transfer keeps the fleet's own
			// country.
			CountryID countryIDToAdd = this.countryOfFleet;
			//German FPs put to Italy and vice versa
			if (this.seaRegionIDFrom == RegionID.MediteraneanSea && this.countryOfFleet == CountryID.Italy)
            {
				countryIDToAdd = CountryID.Germany;
            }
            else if (this.seaRegionIDFrom == RegionID.AtlanticOcean && this.seaRegionIDTo == RegionID.MediteraneanSea && this.countryOfFleet == CountryID.Germany)
            {
				countryIDToAdd = CountryID.Italy;
            }
						
			//Add a FleetPoint of this country at the destination of this move
			FleetPoint fpToAdd = new FleetPoint(countryIDToAdd);
			// Marking the new point this way makes the removal loop above skip it in any later
			// transfer from the destination.
			fpToAdd.WithoutTransport = true;
			destinationRegionState.AddFleetPoint(fpToAdd);		
		}

		//helper function to see if the axis player can move fleet points in this direction
		private bool AxisPlayerCanTranferFleetPoints(IGameStateInfoProvider gameStateInfoProvider, RegionID from, RegionID to)
		{
			// && binds tighter than ||, so this tests the two directions between the Baltic and
			// the Atlantic. Either one passes when the Axis controls Rhur or Denmark; otherwise
			// control falls through to the final return false.
			if (from == RegionID.BalticSea && to == RegionID.AtlanticOcean || from == RegionID.AtlanticOcean && to == RegionID.BalticSea)
			{
				if ( gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Rhur)) ||
					gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Denmark)))
				{
					return true;
				}
			}
			else if (
				from == RegionID.AtlanticOcean && to == RegionID.MediteraneanSea
				|| from == RegionID.MediteraneanSea && to == RegionID.AtlanticOcean)
			{
				// Both directions between the Atlantic and the Mediterranean need Axis control of
				// Gibraltar and Italy at war. For example, with Gibraltar Allied the method
				// returns false even if Italy is at war.
				if (!gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Gibraltar)) ||
					!gameStateInfoProvider.IsNationAtWar(CountryID.Italy))
				{
					return false;
				}
				if (from == RegionID.MediteraneanSea && to == RegionID.AtlanticOcean)
                {
					// Leaving the Mediterranean for the Atlantic also needs Axis control of
					// Alexandria and the USSR at war.
					if (!gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Alexandria)) || !gameStateInfoProvider.IsNationAtWar(CountryID.USSR))
					{
						return false;
					}
                }
				return true;
			}
			// Any other pair of regions, such as Baltic to Mediterranean, is refused.
			return false;
		}

		public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
		{
			// Only these four countries may transfer fleet points; any other country falls to the
			// "Invalid fleet to move" branch.
			if (CountryOfFleet == CountryID.France || CountryOfFleet == CountryID.GreatBritain 
				|| CountryOfFleet == CountryID.Italy || CountryOfFleet == CountryID.Germany)
			{
				// Set before the switch so that each adjacency refusal below reports this text;
				// later checks overwrite it with their own reason.
				ruleString = "Sea regions are not adjacent";
				// The only adjacencies are Baltic–Atlantic and Atlantic–Mediterranean. Any
				// destination outside these three seas hits default and is refused.
				switch (seaRegionIDTo)
				{
					case RegionID.BalticSea:
						if (seaRegionIDFrom != RegionID.AtlanticOcean)
							return false;
						break;
					case RegionID.AtlanticOcean:
						if (seaRegionIDFrom != RegionID.BalticSea && seaRegionIDFrom != RegionID.MediteraneanSea)
							return false;				
						break;
					case RegionID.MediteraneanSea:
						if (seaRegionIDFrom != RegionID.AtlanticOcean)
							return false;						
						break;
					default:
						return false;
				}
				//special restrictions
				if (seaRegionIDTo == RegionID.BalticSea && this.CountryOfFleet != CountryID.Germany)
				{
					ruleString = "Cannot move a non-German fleet to the Baltic";
					return false;
				}
				
				//axis fleets must pass the axis transfer restrictions
				bool ignoreControl = false;
				// For German and Italian fleets, ignoreControl switches the port test below from
				// Allied control to Axis control.
				if (this.countryOfFleet == CountryID.Germany || this.countryOfFleet == CountryID.Italy)
                {
					if (AxisPlayerCanTranferFleetPoints(gameStateInfoProvider, this.seaRegionIDFrom, this.seaRegionIDTo) == false)
					{
						ruleString = "Invalid Axis Fleet Point Transfer see 8.32 AXIS FLEET POINT TRANSFER";
						return false;
					}
					ignoreControl = true;
                }
							
				//See 8.3
				//must be adjacent too
				bool adjacentToPort = false;
				// An edge may store the destination as either its Start or its End, so the other
				// endpoint is taken as the neighbouring region.
				foreach(Edge<Region, Adjacency> e in MapInfo.GetEdgesFromRegion(this.SeaRegionIDTo))
				{
					RegionID adjacentRegionID;
                    if (e.Start.RegionID != this.SeaRegionIDTo)
                    {
						adjacentRegionID = e.Start.RegionID;
                    }
                    else
                    {
						adjacentRegionID = e.End.RegionID;
                    }

					if (MapInfo.IsLandRegion(adjacentRegionID))
					{
						// The cast relies on every sea-to-land edge carrying SeaLandAdjacency
						// data.
						SeaLandAdjacency adjacency = (SeaLandAdjacency)e.Data;
						if (adjacency.Port)
						{
							// Only port neighbours count. An Axis fleet needs one held by an Axis
							// country; a British or French fleet needs one held by an Allied
							// country. The first match is enough.
							if (ignoreControl)
							{
								if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(adjacentRegionID)))
								{
									adjacentToPort = true;
									break;
								}
							}
							else
							{
								if (gameStateInfoProvider.IsAlliedCountry(gameStateInfoProvider.GetRegionControl(adjacentRegionID)))
								{
									adjacentToPort = true;
									break;
								}
							}
						}
					}
				}
				if (adjacentToPort == false)
				{
					ruleString = "8.3 Fleet Point Transfers... a supplied friendly controlled port must be in the intended Sea-zone";
					return false;
				}

				// The provider counts Germany's and Italy's transfers together as the Axis total,
				// and Britain's and France's each on their own.
				int numTransfersMade = gameStateInfoProvider.GetNumFleetTransfersMadeThisTurn(CountryOfFleet);				
				// For the Axis, any transfer already made this turn blocks another, so the limit
				// is one.
				if (this.CountryOfFleet == CountryID.Germany || this.countryOfFleet == CountryID.Italy)
				{
					if (numTransfersMade > 0)
					{
						ruleString = "8.32 AXIS FLEET POINT TRANSFER: The Axis player may transfer ONE Fleet Point per turn";
						return false;
					}
				}
				else
				{
					//8.31 WESTERN ALLIED FLEET POINT TRANSFER
					if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Gibraltar)))
					{
						if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Alexandria)) || 
							gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Sinai)))
						{
							ruleString = "8.31 WESTERN ALLIED FLEET POINT TRANSFER:... the Axis control Gibraltar, then only one Fleet Point per "
								+ "turn may be transferred, and only if the Western Allies control both the Alexandria and Sinai Desert areas.";
							return false;
						}
					}

					// A count of two or more means the two allowed transfers are used up.
					if (numTransfersMade > 1)
					{
						ruleString = "8.31 WESTERN ALLIED FLEET POINT TRANSFER:...Britain and France may transfer two points each per turn";
						return false;
					}
					
					// With Gibraltar in Axis hands the limit drops to one. For example, Britain
					// has made one transfer, the Axis holds Gibraltar and the Allies hold
					// Alexandria and Sinai: the checks above pass (1 is not > 1), and this one
					// refuses.
					if (numTransfersMade > 0)
					{
						if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(RegionID.Gibraltar)))
						{
							ruleString = "8.31 WESTERN ALLIED FLEET POINT TRANSFER:...If the Axis control Gibraltar, then only one Fleet Point per turn may be transferred";
							return false;
						}
					}
				}
				return true;

			}
			else
			{
                ruleString = "Invalid fleet to move";
				return false;
			}

		}		

		public override System.Xml.XmlNode Serialise(XmlDocument xml)
		{
            //Create the Move Element
            XmlNode moveElement = xml.CreateElement("Move");

            //Create the Attributes
            XmlAttribute typeAttribute = xml.CreateAttribute("Type");
            // These attribute names must match the keys Deserialise reads back.
            XmlAttribute seaRegionIDFromAttribute = xml.CreateAttribute("seaRegionIDFrom");
            XmlAttribute seaRegionIDToAttribute = xml.CreateAttribute("seaRegionIDTo");
            XmlAttribute countryOfFleetAttribute = xml.CreateAttribute("countryOfFleet");

            //Add the GameTurn node
            moveElement.AppendChild(this.gameTurn.Serialise(xml));

            //Set the values
            typeAttribute.Value = GetType().ToString();
            // Enum names rather than numbers are stored, and Enum.Parse in Deserialise turns them
            // back into values.
            seaRegionIDFromAttribute.Value = Enum.GetName(this.seaRegionIDFrom.GetType(), this.seaRegionIDFrom);
            seaRegionIDToAttribute.Value = Enum.GetName(this.seaRegionIDTo.GetType(), this.seaRegionIDTo);
            countryOfFleetAttribute.Value = Enum.GetName(this.countryOfFleet.GetType(), this.countryOfFleet);

            //Append the Attributes
            moveElement.Attributes.Append(typeAttribute);
            moveElement.Attributes.Append(seaRegionIDFromAttribute);
            moveElement.Attributes.Append(seaRegionIDToAttribute);
            moveElement.Attributes.Append(countryOfFleetAttribute);

            return moveElement;
		}

		/// <summary>
		/// Hides the base Deserialise. A node that is not a "Move" element of this type throws
		/// InvalidOperationException, and a node with no Type attribute throws
		/// NullReferenceException before that check.
		/// </summary>
		public new static Move Deserialise(XmlNode node)
		{
			//Check that the node is the appropriate type
			if (node.Attributes["Type"].Value == typeof(FleetTransferMove).ToString()
				&& node.Name == "Move")
			{
				//Get the game turn
				GameTurn gameTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));

				//Create an return a new FleetTransferMove object
				FleetTransferMove move = new FleetTransferMove(gameTurn.CurrentGameDate, 
					gameTurn.CurrentGamePhase, gameTurn.CurrentGameSubPhase, 
					(RegionID)Enum.Parse(typeof(RegionID), node.Attributes["seaRegionIDFrom"].Value),
					(RegionID)Enum.Parse(typeof(RegionID), node.Attributes["seaRegionIDTo"].Value),
					(CountryID)Enum.Parse(typeof(CountryID), node.Attributes["countryOfFleet"].Value));

				return move;
			}
			else
				throw new InvalidOperationException();
		}
		#endregion

		#region TreeNode Overrides
		/// <summary>
		/// The label uses the enum name of the country and the display names of the regions.
		/// </summary>
		public override System.Windows.Forms.TreeNode GetMoveTreeNode(System.Windows.Forms.TreeView treeView)
		{
			//Construct the TreeNode
			TreeNode treeNode = new TreeNode(Enum.GetName(this.countryOfFleet.GetType(), this.countryOfFleet) 
				+ " Fleet Transfer from " + MapInfo.GetRegionName(this.seaRegionIDFrom) 
				+ " to " + MapInfo.GetRegionName(this.seaRegionIDTo));

			//Add the ImageList Image if is isn't already in there
			//Speed up of ImageList handling
			FleetPoint fp = new FleetPoint(this.countryOfFleet);
			// The fleet image is painted only when its key is missing, so every later node for
			// this country reuses the cached bitmap in the shared ImageList.
			if (!treeView.ImageList.Images.ContainsKey(fp.GetTreeViewImageListKey(true)))
			{
				Bitmap bitmap = new Bitmap(treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height);
				Graphics graphics = Graphics.FromImage(bitmap);
				PlayingPieceGraphics.PaintFleetPointFace(graphics, fp, new Rectangle(0,0, treeView.ImageList.ImageSize.Width, treeView.ImageList.ImageSize.Height));

				treeView.ImageList.Images.Add(fp.GetTreeViewImageListKey(true), bitmap);
			}
			// The keyed Images.Add returns no index, so the index is looked up by the same key.
			treeNode.ImageIndex = treeView.ImageList.Images.IndexOfKey(fp.GetTreeViewImageListKey(true));
			// Using the same index keeps the icon unchanged when the node is selected.
			treeNode.SelectedImageIndex = treeNode.ImageIndex;
            
			return treeNode;
		}
		#endregion Menu Overrides

		public override string GetStringForNetworkMessage()
		{
			// Unlike the tree node, this uses the country adjective and the raw enum names of the
			// regions.
			return MapInfo.GetCountryAdjective(this.countryOfFleet) + " Fleet transfered from " + Enum.GetName(typeof(RegionID), this.seaRegionIDFrom) + " to " + Enum.GetName(typeof(RegionID), this.seaRegionIDTo);
		}
}}
