/*
 * Tracks where play stands as a date, a phase and a sub-phase, and moves it forward with the ++
 * operator: weather determination first, then each Axis sub-phase, then each Allied sub-phase,
 * then the next date. The three values round-trip through XML as enum names. Static helpers turn
 * each value into display text. Instances are mutable: ++ changes the object it is given, so every
 * holder of that reference sees the new position.
 */
using System;
using System.Text;
using System.Xml;

namespace EuropeEngulfed.NET
{
	internal class GameTurn
	{
        public enum GameDate
        {
            /// <summary>
            /// Dates run two months apart in declaration order, so adding 1 gives the next period.
            /// Each name is eight characters long, and GameDateToString depends on that length.
            /// </summary>
            SepOct39 = 0, NovDev39, JanFeb40, MarApr40, MayJun40, JulAug40, SepOct40, NovDec40,
            JanFeb41, MarApr41, MayJun41, JulAug41, SepOct41, NovDec41,
            JanFeb42, MarApr42, MayJun42, JulAug42, SepOct42, NovDec42,
            JanFeb43, MarApr43, MayJun43, JulAug43, SepOct43, NovDec43,
            JanFeb44, MarApr44, MayJun44, JulAug44, SepOct44, NovDec44,
            JanFeb45, MarApr45, MayJun45, JulAug45, SepOct45, NovDec45, JanFeb46
        };
        public enum GamePhase { WeatherDeterminationPhase = 0, AxisPlayerTurn, AlliedPlayerTurn };
        /// <summary>
        /// Sub-phases of a player turn, in the order ++ steps through them. None is the value a new
        /// default turn starts with.
        /// </summary>
        public enum GameSubPhase { None = 0, InitialSupplyDetermination, StrategicWarfare, Production,
            InitialOperationalMovement, InitialStrategicMovement, InitialCombat, BreakThrough, FinalSupplyDetermination };

        private GameDate gameDate;
        private GamePhase gamePhase;
        private GameSubPhase gameSubPhase;

        public GameDate CurrentGameDate
        {
            get { return gameDate; }
        }

        public GamePhase CurrentGamePhase
        {
            get { return gamePhase; }
        }

        public GameSubPhase CurrentGameSubPhase
        {
            get { return gameSubPhase; }
            // Writable, unlike date and phase, so the sub-phase can be set without going through
            // ++.
            set { gameSubPhase = value; }
        }

        // Initialises the game date to September/October 39
        // and the game phase to Weather Determination.
	    public GameTurn ()
        {
            gameDate = GameDate.SepOct39;
            gamePhase = GamePhase.WeatherDeterminationPhase;
            gameSubPhase = GameSubPhase.None;
        }

        // Initialises the game date to the desired date.
        public GameTurn(GameDate gameDate, GamePhase gamePhase, GameSubPhase gameSubPhase)
        {
            this.gameDate = gameDate;
            this.gamePhase = gamePhase;
            this.gameSubPhase = gameSubPhase;
        }


        // Increments the GameTurn to the next stage.
        // A new game will begin with a weather determination turn
        public static GameTurn operator ++(GameTurn gameTurnToIncrement)
        {
            // This is checked first because the weather phase ignores whatever sub-phase is left
            // over, which is FinalSupplyDetermination after an Allied turn. The next step always
            // starts the Axis turn at InitialSupplyDetermination.
            if(gameTurnToIncrement.gamePhase == GamePhase.WeatherDeterminationPhase)
            {
                // If the game phase is weather determination, change it to
                // the axis player's turn
                gameTurnToIncrement.gamePhase += 1;
                gameTurnToIncrement.gameSubPhase = GameSubPhase.InitialSupplyDetermination;
            }
            else if (gameTurnToIncrement.gameSubPhase == GameSubPhase.FinalSupplyDetermination)
            {
                // We've hit the end of a phase. If it's the Allied Turn, go back to weather determination
                // and increment the game date
                if (gameTurnToIncrement.gamePhase == GamePhase.AlliedPlayerTurn)
                {
                    // The sub-phase stays at FinalSupplyDetermination here. The weather branch
                    // above replaces it on the next ++.
                    gameTurnToIncrement.gamePhase = GamePhase.WeatherDeterminationPhase;
                    // NovDec45 is the last date ++ can advance from. Finishing its Allied turn
                    // throws, so ++ never reaches JanFeb46.
                    if (gameTurnToIncrement.gameDate == GameDate.NovDec45)
                        throw new InvalidOperationException();
                    gameTurnToIncrement.gameDate += 1;
                }
                else // Otherwise simply go to the next player
                {
                    gameTurnToIncrement.gamePhase += 1;
                    gameTurnToIncrement.gameSubPhase = GameSubPhase.InitialSupplyDetermination;
                }
            }
            else
            {
                // Any other sub-phase steps to the next enum value within the same player's turn.
                // For example, Production becomes InitialOperationalMovement.
                gameTurnToIncrement.gameSubPhase += 1;
            }
            // Returns the same instance, now changed, rather than a copy.
            return gameTurnToIncrement;
        }

        /// <summary>
        /// Builds a GameTurn element that is not yet attached to the document. Its GameDate,
        /// GamePhase and GameSubPhase children hold enum names, which Deserialise reads back. The
        /// caller must append the element itself.
        /// </summary>
        public XmlNode Serialise(XmlDocument xml)
        {   
            XmlNode gameTurnNode = xml.CreateElement ("GameTurn");
            XmlNode gameDateNode = xml.CreateElement ("GameDate");

            XmlNode gamePhaseNode = xml.CreateElement("GamePhase");

            XmlNode gameSubPhaseNode = xml.CreateElement("GameSubPhase");

            gameDateNode.InnerText = Enum.GetName(typeof(GameTurn.GameDate), this.CurrentGameDate);
            gamePhaseNode.InnerText = Enum.GetName(typeof(GameTurn.GamePhase), this.CurrentGamePhase);
            gameSubPhaseNode.InnerText = Enum.GetName(typeof(GameTurn.GameSubPhase), this.CurrentGameSubPhase);

            gameTurnNode.AppendChild(gameDateNode);
            gameTurnNode.AppendChild(gamePhaseNode);
            gameTurnNode.AppendChild(gameSubPhaseNode);

            return gameTurnNode;

        }

        public static GameTurn Deserialise (XmlNode node)
        {
            // Starts from the default turn, so any missing child keeps SepOct39, weather
            // determination or None. Children with other names are ignored.
            GameTurn deserialisedGameTurn = new GameTurn();



            // A node not named GameTurn yields the default turn rather than an error.
            if (node.Name == "GameTurn")
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    switch(childNode.Name)
                    {
                        case "GameDate":
                            // Enum.Parse throws if the text is not an enum name, so one bad value
                            // fails the whole load.
                            deserialisedGameTurn.gameDate =
                                (GameTurn.GameDate)Enum.Parse(typeof(GameTurn.GameDate), childNode.InnerText);
                            break;
                        case "GamePhase":
                            deserialisedGameTurn.gamePhase =
                                (GameTurn.GamePhase)Enum.Parse(typeof(GameTurn.GamePhase), childNode.InnerText);
                            break;
                        case "GameSubPhase":
                            deserialisedGameTurn.gameSubPhase =
                                (GameTurn.GameSubPhase)Enum.Parse(typeof(GameTurn.GameSubPhase), childNode.InnerText);
                            break;
                    }

                }
					
            }

            return deserialisedGameTurn;
        }

        /// <summary>
        /// Values outside the enum fall to the default case and give an empty string.
        /// </summary>
        public static string GameSubPhaseToString(GameSubPhase gameSubPhase)
        {
            switch(gameSubPhase)
            {
                case GameSubPhase.BreakThrough:
                    return "Break Through Phase";
                case GameSubPhase.FinalSupplyDetermination:
                    return "Final Supply Determination";
                case GameSubPhase.InitialCombat:
                    return "Initial Combat";
                case GameSubPhase.InitialOperationalMovement:
                    return "Initial Operation Movement";
                case GameSubPhase.InitialStrategicMovement:
                    return "Initial Strategic Movement";
                case GameSubPhase.InitialSupplyDetermination:
                    return "Initial Supply Determination";
                case GameSubPhase.None:
                    return "None";
                case GameSubPhase.Production:
                    return "Production";
                case GameSubPhase.StrategicWarfare:
                    return "Strategic Warfare";
                default:
                    return "";
            }
        }

        public static string GamePhaseToString(GamePhase gamePhase)
        {
            switch (gamePhase)
            {
                case GamePhase.AxisPlayerTurn:
                    return "Axis Player Turn";
                case GamePhase.AlliedPlayerTurn:
                    return "Allied Player Turn";
                case GamePhase.WeatherDeterminationPhase:
                    return "Weather Determination Phase";
                default:
                    return "";
            }
        }

        public static string GameDateToString(GameDate gameDate)
        {
            // Works on the enum name. A hyphen goes in after the third character, and
            // eight-character names also get " 19" before the two-digit year. For example,
            // MarApr42 becomes Mar-Apr42 and then Mar-Apr 1942. Ten-character names get only the
            // hyphen, and any other length throws.
            int length = gameDate.ToString().Length;
            if(length != 8 && length != 10)
            {
                throw new ArgumentOutOfRangeException("Invalid game date");
            }
            StringBuilder gameDateBuilder = new StringBuilder(gameDate.ToString());
            gameDateBuilder.Insert(3, "-");
            if(length == 8)
            {
                gameDateBuilder.Insert(7, " 19");
            }
            return gameDateBuilder.ToString();
        }

        /// <summary>
        /// Compares all three fields by value. This is an overload taking GameTurn, not an override
        /// of object.Equals, so code that calls object.Equals still compares references.
        /// </summary>
        public bool Equals(GameTurn gameTurnToCompare)
        {
            if(gameDate != gameTurnToCompare.gameDate) return false;
            if(gamePhase != gameTurnToCompare.gamePhase) return false;
            if(gameSubPhase != gameTurnToCompare.gameSubPhase) return false;
            return true;
        }
	}
}
