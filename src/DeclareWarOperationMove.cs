/*
 * Defines a player's declaration of war on one country as an operational move: which player
 * declares, on which country, an optional Soviet declaration on Germany, and deployment moves for
 * the target's forces. IsLegal checks the declaration against a read-only game-state provider and
 * reports any refusal through ruleString. ProcessMove applies the declaration to a GameState in a
 * fixed order: set war status, pick a side for certain minor countries, link Belgium and the
 * Netherlands, then either transfer Vichy territory or run the stored deployment moves. Serialise
 * and Deserialise write and read the same XML element and attribute names, so the two must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
namespace EuropeEngulfed.NET
{
    /// <summary>
    /// Carries its own deployment moves so that one declaration can also place the target country's
    /// forces when it is processed.
    /// </summary>
    class DeclareWarOperationMove : OperationalMove
    {
        /// <summary>
        /// The declaring side; ProcessMove uses it to decide which alliance a minor country joins,
        /// and IsLegal uses it to choose between the Axis and Allied rule sets.
        /// </summary>
        GameController.playerType player;
        MapInfo.CountryID countryBeingDeclaredWarOn;
        /// <summary>
        /// Starts empty in the constructor and is filled through AddDeploymentMove,
        /// AddListOfDeploymentMoves or Deserialise; ProcessMove skips these moves when the target
        /// is VichyFrance or USSR.
        /// </summary>
        System.Collections.Generic.List<DeploymentMove> countryDeploymentMoves;

        /// <summary>
        /// When true, ProcessMove also puts the USSR at war, and IsLegal runs the Soviet checks in
        /// place of the Allied target restrictions.
        /// </summary>
        bool USSRDeclarationOfWarAgainstGermany;

        public GameController.playerType Player
        {
            get { return player; }
        }

        public MapInfo.CountryID CountryBeingDeclaredWarOn
        {
            get { return countryBeingDeclaredWarOn; }
            set { countryBeingDeclaredWarOn = value; }
        }

        /// <summary>
        /// Returns the list the move itself holds, so anything a caller adds to it is processed and
        /// serialised with this move.
        /// </summary>
        public System.Collections.Generic.List<DeploymentMove> DeploymentMoves
        {
            get { return countryDeploymentMoves; }
        }

        /// <summary>
        /// The sub-phase is always InitialOperationalMovement here; Deserialise overwrites it
        /// afterwards with the saved value.
        /// </summary>
        public DeclareWarOperationMove(GameTurn.GameDate gameDate, GameTurn.GamePhase gamePhase, GameController.playerType player, MapInfo.CountryID countryBeingDeclaredWarOn)
            : base(gameDate, gamePhase, GameTurn.GameSubPhase.InitialOperationalMovement)
        {
            this.player = player;
            this.countryBeingDeclaredWarOn = countryBeingDeclaredWarOn;

            // Created here so the Add methods and the loops in ProcessMove and Serialise never
            // meet a null list.
            countryDeploymentMoves = new List<DeploymentMove>();
            USSRDeclarationOfWarAgainstGermany = false;
        }

        public bool USSRDeclaration
        {
            get { return USSRDeclarationOfWarAgainstGermany; }
            set { USSRDeclarationOfWarAgainstGermany = value; }
        }

        public void AddDeploymentMove(DeploymentMove deployMove)
        {
            countryDeploymentMoves.Add(deployMove);
        }

        public void AddListOfDeploymentMoves(System.Collections.Generic.List<DeploymentMove> listOfDeployMoves)
        {
            // The list passed in is appended in its own order; passing null makes List.AddRange
            // throw ArgumentNullException.
            countryDeploymentMoves.AddRange(listOfDeployMoves);
        }

        /// <summary>
        /// Runs the declaration on the game state; war status is set first, so the alliance and
        /// region changes below act on a nation already at war.
        /// </summary>
        protected override void ProcessMove(GameState gameState)
        {
            gameState.SetNationAtWar(CountryBeingDeclaredWarOn);

            if (USSRDeclarationOfWarAgainstGermany)
                gameState.SetNationAtWar(MapInfo.CountryID.USSR);

            // Only these seven countries change alliance, and they join the side opposite the
            // declarer: an Axis declaration on Sweden puts Sweden with the Allies, and an Allied
            // one on Sweden puts it with the Axis.
            switch (CountryBeingDeclaredWarOn)
            {
                case MapInfo.CountryID.Portugal:
                case MapInfo.CountryID.Denmark:
                case MapInfo.CountryID.Norway:
                case MapInfo.CountryID.Sweden:
                case MapInfo.CountryID.Hungary:
                case MapInfo.CountryID.Rumania:
                case MapInfo.CountryID.Bulgaria:
                    if (player == GameController.playerType.AxisPlayer)
                        gameState.SetNationJoinAllies(countryBeingDeclaredWarOn);
                    else
                        gameState.SetNationJoinAxis(countryBeingDeclaredWarOn);
                    break;
            }

            // Belgium and the Netherlands enter the war together, whichever of the two was the
            // target.
            if (countryBeingDeclaredWarOn == MapInfo.CountryID.Netherlands)
            {
                gameState.SetNationAtWar(MapInfo.CountryID.Belgium);
            }

            if (countryBeingDeclaredWarOn == MapInfo.CountryID.Belgium)
            {
                gameState.SetNationAtWar(MapInfo.CountryID.Netherlands);
            }


            // For Vichy France, every land region under Vichy control is handed to Germany and the
            // deployment moves are not run.
            if (countryBeingDeclaredWarOn == MapInfo.CountryID.VichyFrance)
            {
                foreach (MapInfo.RegionID e in Enum.GetValues(typeof(MapInfo.RegionID)))
                {
                    if (MapInfo.IsLandRegion(e))
                    {
                        if (gameState.GetRegionCountryControl(e) == MapInfo.CountryID.VichyFrance)
                        {
                            LandRegionState landRegionState = (LandRegionState)gameState.GetRegionState(e);
                            landRegionState.CountryControl = MapInfo.CountryID.Germany;
                        }
                    }
                }
            }
            else if (countryBeingDeclaredWarOn != MapInfo.CountryID.USSR)
            {
                // Deployment moves run through ProcessMoveOnly in list order, for any target other
                // than Vichy France or the USSR.
                foreach (DeploymentMove m in countryDeploymentMoves)
                {
                    m.ProcessMoveOnly(gameState);
                }
            }
        }

        /// <summary>
        /// Returns true only on the explicit success paths; every refusal sets ruleString first,
        /// and the already-at-war case falls through to the final false.
        /// </summary>
        public override bool IsLegal(IGameStateInfoProvider gameStateInfoProvider, ref string ruleString)
        {
            if (!(gameStateInfoProvider.IsNationAtWar(countryBeingDeclaredWarOn)))
            {
                if (player == GameController.playerType.AxisPlayer)
                {
                    // An Axis declaration dated before MarApr40 is refused unless enemy units have
                    // already been inside Germany; at MarApr40 or later this check is passed.
                    if (gameStateInfoProvider.GetCurrentGameDate() < GameTurn.GameDate.MarApr40)
                    {
                        if (!gameStateInfoProvider.enemyUnitsHaveBeenInsideGermany())
                        {
                            ruleString = "Phony war restriction, Germany cannot declare war before March/April 1940, see: 9.11 b)";
                            return false;
                        }
                    }

                    // The Axis may not target Italy, the USA or Vichy France; these three are
                    // refused at any date.
                    if (countryBeingDeclaredWarOn == MapInfo.CountryID.Italy)
                    {
                        ruleString = "Although not explicitly forbidden by the rules in does not make sense for the Axis to declare war on Italy";
                        return false;
                    }

                    if (countryBeingDeclaredWarOn == MapInfo.CountryID.USA)
                    {
                        ruleString = "Although not explicitly forbidden by the rules in does not make sense for the Axis to declare war on USA";
                        return false;
                    }

                    if (countryBeingDeclaredWarOn == MapInfo.CountryID.VichyFrance)
                    {
                        ruleString = "Germany cannot declare war on Vichy France, see: 9.11 a)";
                        return false;
                    }

                    if (countryBeingDeclaredWarOn == MapInfo.CountryID.Switzerland)
                    {
                        // Switzerland is allowed once either Vichy has been declared or France has
                        // been conquered; it is refused only when neither holds.
                        if (!gameStateInfoProvider.HasVichyBeenDeclared() && !gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.France))
                        {
                            ruleString = "Germany cannot declare war on Switzerland unless Vichy has been declared or France has been conquered, see: 9.11 a)";
                            return false;
                        }
                    }

                    //return true if all good
                    return true;
                }
                else//Allied declaration of war
                {
                    // The Allied side splits on the Soviet flag: with it set, only the Soviet
                    // checks run, so the target limits in the else branch do not apply.
                    if (USSRDeclarationOfWarAgainstGermany)
                    {
                        // The Soviet checks apply only before JanFeb42 and while Turkey is neither
                        // at war nor conquered; in any other case the declaration is allowed.
                        if (gameStateInfoProvider.GetCurrentGameDate() < GameTurn.GameDate.JanFeb42)
                        {
                            if (!gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.Turkey) &&
                                !gameStateInfoProvider.IsNationConquered(MapInfo.CountryID.Turkey))
                            {
                                // The first flag becomes true if any one of the six listed British
                                // regions is controlled by an Axis country; the chain stops at the
                                // first match.
                                bool GibraltarControl = false;
                                bool BritishControl = false;

                                if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.ScottishHighlands)))
                                    GibraltarControl = true;
                                else if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Glasgow)))
                                    GibraltarControl = true;
                                else if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Liverpool)))
                                    GibraltarControl = true;
                                else if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Wales)))
                                    GibraltarControl = true;
                                else if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.London)))
                                    GibraltarControl = true;
                                else if (gameStateInfoProvider.IsAxisCountry(gameStateInfoProvider.GetRegionControl(MapInfo.RegionID.Southampton)))
                                    GibraltarControl = true;

                                // The second flag becomes true if any of the same six regions
                                // holds at least one Axis block that is not an AirborneBlock.
                                System.Collections.Generic.List<Block> blockList =
                                    gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.ScottishHighlands);
                                foreach(Block b in blockList)
                                {
                                    if(!(b is AirborneBlock))
                                    {
                                        BritishControl = true;
                                        break;
                                    }
                                }
                                blockList = gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Glasgow);
                                foreach (Block b in blockList)
                                {
                                    if (!(b is AirborneBlock))
                                    {
                                        BritishControl = true;
                                    }
                                }
                                blockList = gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Liverpool);
                                foreach (Block b in blockList)
                                {
                                    if (!(b is AirborneBlock))
                                    {
                                        BritishControl = true;
                                    }
                                }
                                blockList = gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Wales);
                                foreach (Block b in blockList)
                                {
                                    if (!(b is AirborneBlock))
                                    {
                                        BritishControl = true;
                                    }
                                }
                                blockList = gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.London);
                                foreach (Block b in blockList)
                                {
                                    if (!(b is AirborneBlock))
                                    {
                                        BritishControl = true;
                                    }
                                }
                                blockList = gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Southampton);
                                foreach (Block b in blockList)
                                {
                                    if (!(b is AirborneBlock))
                                    {
                                        BritishControl = true;
                                    }
                                }
                                // The eastern block count is consulted only when at least one of
                                // the two flags is false; when both are true the Soviet
                                // declaration is allowed.
                                if (!BritishControl || !GibraltarControl)
                                {
                                    int nnum = 0;
                                    // Counts Axis blocks across East Prussia, Warsaw, Lublin and
                                    // Lodz.
                                    nnum += gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.EastPrussia).Count;
                                    nnum += gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Warsaw).Count;
                                    nnum += gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Lublin).Count;
                                    nnum += gameStateInfoProvider.GetRegionsAxisBlockList(MapInfo.RegionID.Lodz).Count;
                                    // Below 5 blocks the declaration is allowed. At 6 blocks it is
                                    // refused before MarApr41 and allowed from MarApr41 on. At 10
                                    // or more it is refused at any date before JanFeb42.
                                    if (nnum >= 5)
                                    {
                                        if (gameStateInfoProvider.GetCurrentGameDate() < GameTurn.GameDate.MarApr41 || nnum >= 10)
                                        {
                                            ruleString = "Soviets cannot declare war on Germany see 9.23";
                                            return false;                                            
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // Without the Soviet flag, the Allies are refused Vichy France before
                        // JulAug42 and Portugal unless Spain is at war. Norway and Denmark are
                        // allowed unconditionally, and any other target is refused.
                        if (CountryBeingDeclaredWarOn == MapInfo.CountryID.VichyFrance)
                        {
                            if (gameStateInfoProvider.GetCurrentGameDate() < GameTurn.GameDate.JulAug42)
                            {
                                ruleString = "War may not be declared against Vichy France before Jul/Aug 1942 see 9.31";
                                return false;
                            }
                        }
                        else if (CountryBeingDeclaredWarOn == MapInfo.CountryID.Portugal)
                        {
                            if (!gameStateInfoProvider.IsNationAtWar(MapInfo.CountryID.Spain))
                            {
                                ruleString = "War may not be declared against Portugal unless the axis have declared war on spain see 9.31";
                                return false;
                            }
                        }
                        else if (CountryBeingDeclaredWarOn != MapInfo.CountryID.Norway && CountryBeingDeclaredWarOn != MapInfo.CountryID.Denmark)
                        {
                            ruleString = "War may only be declared against Norway, Denmark, Portugal or Spain see 9.31";
                            return false;
                        }
                    }
                    return true;
                }


            }
            else
            {
                // Sets the message only; the method still returns false below.
                ruleString = "Can't declare war on a power that is already at war.";
            }
            return false;
        }

        /// <summary>
        /// Builds a Move element with attributes and a GameTurn child, plus a
        /// countryDeploymentMoves child holding one element per deployment move in list order.
        /// </summary>
        public override XmlNode Serialise(XmlDocument xml)
        {
            XmlNode moveNode = xml.CreateElement("Move");

            XmlNode deploymentMovesNode = xml.CreateElement("countryDeploymentMoves");

            // Create attributes
            XmlAttribute typeAttribute = xml.CreateAttribute("Type");
            XmlAttribute breakThroughAttribute = xml.CreateAttribute("breakThroughMove");
            XmlAttribute playerAttribute = xml.CreateAttribute("player");
            XmlAttribute countryDeclaredWarOnAttribute = xml.CreateAttribute("countryBeingDeclaredWarOn");
            XmlAttribute USSRDeclarationAttribute = xml.CreateAttribute("USSRDeclaration");
            
            // Deserialise finds the GameTurn child by its name, so the order of child nodes here
            // is not relied on.
            moveNode.AppendChild(gameTurn.Serialise(xml));

            // Assign values
            typeAttribute.Value = GetType().ToString();
            breakThroughAttribute.Value = this.breakThroughMove.ToString();
            // Enum values are written as their names so that Enum.Parse in Deserialise can turn
            // them back into values.
            playerAttribute.Value = Enum.GetName(this.Player.GetType(),this.player);
            countryDeclaredWarOnAttribute.Value = Enum.GetName(this.CountryBeingDeclaredWarOn.GetType(), this.CountryBeingDeclaredWarOn);
            USSRDeclarationAttribute.Value = USSRDeclarationOfWarAgainstGermany.ToString();

            // Associate Attributes
            moveNode.Attributes.Append(typeAttribute);
            moveNode.Attributes.Append(breakThroughAttribute);
            moveNode.Attributes.Append(playerAttribute);
            moveNode.Attributes.Append(countryDeclaredWarOnAttribute);
            moveNode.Attributes.Append(USSRDeclarationAttribute);
            
            foreach (DeploymentMove l in countryDeploymentMoves)
            {
                deploymentMovesNode.AppendChild(l.Serialise(xml));
            }
            moveNode.AppendChild(deploymentMovesNode);
            return moveNode;
        }

        /// <summary>
        /// Accepts only a node named Move whose Type attribute matches this class; any other node
        /// causes InvalidOperationException.
        /// </summary>
        public static Move Deserialise(XmlNode node)
        {
            if (node.Attributes["Type"].Value == typeof(DeclareWarOperationMove).ToString() && node.Name == "Move")
            {
                XmlNode deploymentMovesNode = node.SelectSingleNode("countryDeploymentMoves");

                GameTurn gTurn = GameTurn.Deserialise(node.SelectSingleNode("GameTurn"));
                DeclareWarOperationMove owMove = new DeclareWarOperationMove(
                       gTurn.CurrentGameDate,
                       gTurn.CurrentGamePhase,
                       (GameController.playerType)(Enum.Parse(typeof(GameController.playerType), node.Attributes["player"].Value)),
                       (MapInfo.CountryID)(Enum.Parse(typeof(MapInfo.CountryID), node.Attributes["countryBeingDeclaredWarOn"].Value))
                    );
                // These fields are set after construction because the constructor always clears
                // the Soviet flag and does not take a breakthrough value.
                owMove.breakThroughMove = bool.Parse(node.Attributes["breakThroughMove"].Value);
                owMove.USSRDeclarationOfWarAgainstGermany = bool.Parse(node.Attributes["USSRDeclaration"].Value);

                // Each child of countryDeploymentMoves is read back through
                // DeploymentMove.Deserialise and cast, which keeps the saved order.
                foreach (XmlNode deploymentNode in deploymentMovesNode)
                {
                    owMove.countryDeploymentMoves.Add(
                                    (DeploymentMove)(DeploymentMove.Deserialise(deploymentNode))
                        );
                }
                // Restores the saved sub-phase in place of the InitialOperationalMovement value
                // that the constructor forces.
                owMove.gameTurn.CurrentGameSubPhase = gTurn.CurrentGameSubPhase;

                return owMove;
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns a single node labelled with the target country's name and no child nodes; the
        /// deployment moves are not listed.
        /// </summary>
        public override System.Windows.Forms.TreeNode GetMoveTreeNode(System.Windows.Forms.TreeView treeView)
        {
            //Create a treenode to return
            System.Windows.Forms.TreeNode nd = new TreeNode("Declaration of war on " + Enum.GetName(countryBeingDeclaredWarOn.GetType(), countryBeingDeclaredWarOn));

            return nd;
        }


        /// <summary>
        /// Builds a short text with the target country's enum name for a network message.
        /// </summary>
        public override string GetStringForNetworkMessage()
        {
            return "Declared War on " + Enum.GetName(
                                        typeof(MapInfo.CountryID),
                                        countryBeingDeclaredWarOn);

        }
    }
}
