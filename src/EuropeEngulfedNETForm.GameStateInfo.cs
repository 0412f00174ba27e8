using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Serialization;

namespace EuropeEngulfed.NET
{
    /// <summary>
    /// This is the main form that runs the main UI for the EuropeEngulfedNET application.
    /// It inherits from the Form class and implements the IPlayer and IGameStateInfoProvider interfaces.
    /// </summary>
    internal partial class EuropeEngulfedNETForm : Form, IPlayer, IGameStateInfoProvider
    {
        #region IGameStateInfoProvider
        // implement the interface methods defined in IGameStateInfoProvider

        /// <summary>
        /// Gets the number of special actions for the specified country.
        /// In the context of each mode of the UI, it takes into account the number of special actions that are spent based upon radio button choices. 
        /// </summary>
        /// <param name="country">The country for which to get the number of special actions.</param>
        /// <returns>The number of special actions for the specified country.</returns>
        public int GetNumSpecialActions(MapInfo.CountryID country)
        {
            // return 0 if the game controller is null (no game in progress)
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                // Each UI mode starts from the controller's committed SA count and subtracts the
                // SAs planned in that mode's move lists. The result is not floored, so it can come
                // out negative if the plan overspends.
                int numSA;
                // UI for axis initial ops
                if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AxisInitialOps)
                {
                    // get the number of SA from the game controller
                    numSA = europeEngulfedGame.GetNumSpecialActions(country);

                    // go through all of the operational moves planned
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        // if it's an amphibious assault move, then we need to check if special action is required for this country 
                        if (move is AmphibiousAssaultMove)
                        {
                            // if the rules require this country to spend
                            if (((AmphibiousAssaultMove)move).IsSpecialActionRequiredOfCountry(country))
                                numSA--;

                            // if it's an around the cape move, Great Britain spends a second special action
                            if (((AmphibiousAssaultMove)move).AroundTheCapeAmphibiousAssault && country == MapInfo.CountryID.GreatBritain)
                                numSA--;
                        }
                        // if airborne assault, check if the SA needs to be decremented
                        else if (move is AirborneAssaultOperationalMove)
                        {
                            // Airborne assaults spend at most one SA per country per move.
                            // Amphibious assaults can spend two, one for the country and one for
                            // going around the Cape.
                            if (((AirborneAssaultOperationalMove)move).IsSpecialActionRequiredOfCountry(country))
                                numSA--;
                        }

                    }

                    // This is the committed count less any planned spends; e.g. 3 SA with one
                    // required amphibious assault and one around-the-Cape assault gives 1.
                    return numSA;
                }
                // UI for production 
                else if (currentUIMode == UIMode.AxisProduction || currentUIMode == UIMode.AlliedProduction)
                {
                    numSA = europeEngulfedGame.GetNumSpecialActions(country);

                    // go through all of the production moves planned (unlimited replacements are the only special action used in combination with production)
                    foreach (ProductionMove move in productionMoves)
                    {
                        if (move.Country == country)
                        {
                            // Unlimited replacement is the only production move that spends an SA,
                            // so every other move type is ignored here.
                            if (move.MoveType == ProductionMove.ProductionMoveType.specialActionUnlimitedReplacement)
                                numSA--;
                        }
                    }

                    return numSA;
                }
                // UI for initial combat phase
                else if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase)
                {
                    numSA = europeEngulfedGame.GetNumSpecialActions(country);

                    // check all of the combat moves made in the initial combat (to account for special actions spent or to be spent)
                    foreach (CombatMove move in combatMoves)
                    {
                        // A retreat before combat costs a listed country exactly one SA.
                        // Reinforcing or counter-attacking can cost several, so the count is asked
                        // of the move instead.
                        if (move.RetreatBeforeCombat)
                        {
                            // remove one for each country that must spend an SA through retreats
                            List<MapInfo.CountryID> listOfSpenders = move.GetListOfCountryNeedingToSpendSA();
                            if (listOfSpenders.Contains(country))
                                numSA--;
                            
                        }
                        else
                        {
                            // When the move retreated before combat, reinforcement and
                            // counterattack spends are not counted, because the two branches
                            // exclude each other.
                            if (move.DefenderReinforced || move.CounterAttack)
                            {
                                numSA -= move.GetNumSpecialActionsSpentByCountry(country);
                            }
                        }
                    }

                    return numSA;
                }

                // UI for breakthrough combat (only 1 combat against axis is allowed during a turn except breakthrough combats) 
                else if (currentUIMode == UIMode.AlliedBreakthroughCombat || currentUIMode == UIMode.AxisBreakthroughCombat)
                {
                    numSA = europeEngulfedGame.GetNumSpecialActions(country);

                    // At most one breakthrough combat is planned at a time, so a null move means
                    // nothing has been spent yet.
                    if (breakThroughCombatMove != null)
                    {
                        if (breakThroughCombatMove.RetreatBeforeCombat)
                        {
                            // remove one for each country that must spend an SA through retreats
                            List<MapInfo.CountryID> listOfSpenders = breakThroughCombatMove.GetListOfCountryNeedingToSpendSA();
                            if (listOfSpenders.Contains(country))
                                numSA--;
                        }
                        else
                        {
                            if (breakThroughCombatMove.DefenderReinforced || breakThroughCombatMove.CounterAttack)
                            {
                                numSA -= breakThroughCombatMove.GetNumSpecialActionsSpentByCountry(country);
                            }
                        }

                    }

                    return numSA;
                }
                // UI for retreats 
                else if (currentUIMode == UIMode.AxisRetreatBeforeCombat || currentUIMode == UIMode.AlliedRetreatBeforeCombat)
                {
                    // The list can name the same country more than once, and each entry costs one
                    // SA.
                    numSA = europeEngulfedGame.GetNumSpecialActions(country);

                    // decrement a SA from each country that has tentatively spent one for retreats
                    foreach (MapInfo.CountryID spender in listOfSAsToSpendForRetreats)
                    {
                        if (spender == country)
                            numSA--;
                    }


                    return numSA;
                }
                // UI for counterattack
                else if (currentUIMode == UIMode.AlliedCounterAttack || currentUIMode == UIMode.AxisCounterAttack
                    || currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat
                    || currentUIMode == UIMode.CombatModePassive || currentUIMode == UIMode.AskForDefenderOptions
                    || currentUIMode == UIMode.AxisReinforceBeforeCombat || currentUIMode == UIMode.AlliedReinforceBeforeCombat
                    || currentUIMode == UIMode.DoDefenderCombat)
                {
                    // Spends are taken from the moves of the whole combat phase, not just the
                    // current combat, so earlier reinforcements and counterattacks still count.
                    numSA = europeEngulfedGame.GetNumSpecialActions(country);

                    // check all of the combat moves made by the axis in the combat phase (to account for special actions spent or to be spent)
                    foreach (CombatMove move in listOfCombatMovesTakenInCombatPhase)
                    {
                        if (move.RetreatBeforeCombat)
                        {
                            // remove one for each country that must spend an SA through retreats
                            List<MapInfo.CountryID> listOfSpenders = move.GetListOfCountryNeedingToSpendSA();
                            if (listOfSpenders.Contains(country))
                                numSA--;
                        }
                        else
                        {
                            if (move.DefenderReinforced || move.CounterAttack)
                            {
                                numSA -= move.GetNumSpecialActionsSpentByCountry(country);
                            }
                        }

                    }

                    return numSA;
                }
                else
                    return europeEngulfedGame.GetNumSpecialActions(country);
            }
        }

        /// <summary>
        /// Gets the number of U-Boat points that are available to build for Germany.
        /// In the context of each mode of the UI, it takes into account the number of U-Boat points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The number of U-boat factories that are available to build for Germany.</returns>
        public uint GetGermanUBoatPoints()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetGermanUBoatPoints();
                if (currentUIMode == UIMode.AxisProduction)
                {
                    // The planned U-boat build is added to the committed points. A total above 60
                    // means the production UI let through more than the track holds, so it throws
                    // instead of reporting it.
                    sum += (uint)axisProduction.UBoats;

                    // The throw guards the range only during Axis production, because only there
                    // is a planned build added.
                    if (sum > 60)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the level of Luftwaffe Flak for Germany.
        /// In the context of each mode of the UI, it takes into account the number of flak points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The level of German Flak.</returns>
        public uint GetGermanFlakLevel()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetGermanFlakLevel();
                if (currentUIMode == UIMode.AxisProduction)
                {
                    // The flak build is a single step, so a planned build adds exactly one level.
                    // Going past 4 throws.
                    if (axisProduction.germanFlakBuild)
                        sum++;

                    if (sum > 4)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the number of Luftwaffe fighter points that are available to build for Germany.
        /// In the context of each mode of the UI, it takes into account the number of fighter points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The number of German fighters available for build.</returns>
        public uint GetGermanFighterPoints()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetGermanFighterPoints();
                if (currentUIMode == UIMode.AxisProduction)
                {
                    // A total above 30 fighter points throws rather than being clipped.
                    sum += (uint)axisProduction.fighters;

                    if (sum > 30)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the number of Luftwaffe bomber points that are available to build for Germany.
        /// In the context of each mode of the UI, it takes into account the number of bomber points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The number of German bombers available for build.</returns>
        public uint GetGermanBomberPoints()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetGermanBomberPoints();
                if (currentUIMode == UIMode.AxisProduction)
                {
                    // A total above 30 bomber points throws rather than being clipped.
                    sum += (uint)axisProduction.bombers;
                    if (sum > 30)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the level of ASW for the combined UK/US.
        /// In the context of each mode of the UI, it takes into account the number of ASW points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The western allied ASW level.</returns>
        public uint GetASWLevel()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                // get the base level
                uint sum = europeEngulfedGame.GetASWLevel();

                // if we are in the ui for production, return the base level + any ASW increments bought  
                if (currentUIMode == UIMode.AlliedProduction)
                {
                    // A UK build and a US build together still add only one ASW level; e.g. base 6
                    // with both planned gives 7, which is the maximum allowed.
                    if (alliedProduction.UKASWBuild || alliedProduction.USASWBuild)
                        sum++;

                    if (sum > 7)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the level of Flak for the combined UK/US.
        /// In the context of each mode of the UI, it takes into account the number of flak points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The western allied flak level.</returns>
        public uint GetWesternAlliedFlakLevel()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                // get the base level
                uint sum = europeEngulfedGame.GetWesternAlliedFlakLevel();

                // if we are in the ui for production, return the base level + any Flak increments bought  
                if (currentUIMode == UIMode.AlliedProduction)
                {
                    // Only a UK flak build raises the western Allied flak level here. Going past 4
                    // throws.
                    if (alliedProduction.UKFlakBuild)
                        sum++;

                    if (sum > 4)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        // Gets the number of Allied fighter points that are available to build for the combined UK/US.
        // In the context of each mode of the UI, it takes into account the number of fighter points that are spent based upon radio button choices. 
        public uint GetWesternAlliedFighterPoints()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetWesternAlliedFighterPoints();
                if (currentUIMode == UIMode.AlliedProduction)
                {
                    // UK and US fighters share one pool, and the combined total may not exceed 30.
                    sum += (uint)(alliedProduction.UKFighters + alliedProduction.USFighters);

                    if (sum > 30)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the number of Allied bomber points that are available to build for the combined UK/US.
        /// In the context of each mode of the UI, it takes into account the number of bomber points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The number of Allied bomber points for building.</returns>
        public uint GetWesternAlliedBomberPoints()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetWesternAlliedBomberPoints();
                if (currentUIMode == UIMode.AlliedProduction)
                {
                    // UK and US bombers share one pool, and the combined total may not exceed 30.
                    sum += (uint)(alliedProduction.UKbombers + alliedProduction.USbombers);

                    if (sum > 30)
                        throw new InvalidOperationException();
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the number of V1 points (Vergeltungswaffen) for the Allies to cancel.
        /// In the context of each mode of the UI, it takes into account the number of V1 points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The number of German V1 points available to be cancelled.</returns>
        public uint GetGermanV1Points()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetGermanV1Points();
                // The V-weapon points are the German build, but they are added while the Allies
                // are in production, using the Axis production figures. No range check is made
                // here.
                if (currentUIMode == UIMode.AlliedProduction)
                {
                    sum += (uint)axisProduction.V1;
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the number of V2 points (Vergeltungswaffen) for the Allies to cancel.
        /// In the context of each mode of the UI, it takes into account the number of V2 points that are spent based upon radio button choices. 
        /// </summary>
        /// <returns>The number of German V2 points available to be cancelled.</returns>
        public uint GetGermanV2Points()
        {
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                uint sum = europeEngulfedGame.GetGermanV2Points();
                // As with V1, the Axis V2 figures are added during Allied production, and no cap
                // is checked.
                if (currentUIMode == UIMode.AlliedProduction)
                {
                    sum += (uint)axisProduction.V2;
                }
                return sum;
            }
        }

        /// <summary>
        /// Gets the current game date for the game that we are in.
        /// </summary>
        /// <returns>The current game date.</returns>
        public GameTurn.GameDate GetCurrentGameDate()
        {
            // With no game, the date and phase fall back to the opening turn so the map can still
            // be drawn.
            if (europeEngulfedGame == null)
                return GameTurn.GameDate.SepOct39;
            else
                return europeEngulfedGame.GetCurrentGameDate();
        }

        /// <summary>
        /// Gets the current game phase for the game that we are in.
        /// </summary>
        /// <returns>The current game phase.</returns>
        public GameTurn.GamePhase GetCurrentGamePhase()
        {
            if (europeEngulfedGame == null)
                return GameTurn.GamePhase.AxisPlayerTurn;
            else
                return europeEngulfedGame.GetCurrentGamePhase();
        }

        /// <summary>
        /// Gets the current weather in the western theater.
        /// </summary>
        /// <returns>The western weather.</returns>
        public GameState.Weather GetCurrentWesternWeather()
        {
            if (europeEngulfedGame == null)
                return GameState.Weather.Clear;
            else
                return europeEngulfedGame.GetCurrentWesternWeather();
        }

        /// <summary>
        /// Gets the current weather in the eastern theater.
        /// </summary>
        /// <returns>The eastern weather.</returns>
        public GameState.Weather GetCurrentEasternWeather()
        {
            if (europeEngulfedGame == null)
                return GameState.Weather.Clear;
            else
                return europeEngulfedGame.GetCurrentEasternWeather();
        }

        /// <summary>
        /// Gets the current weather in the southern theater.
        /// </summary>
        /// <returns>The southern weather.</returns>
        public GameState.Weather GetCurrentSouthernWeather()
        {
            if (europeEngulfedGame == null)
                return GameState.Weather.Clear;
            else
                return europeEngulfedGame.GetCurrentSouthernWeather();
        }

        /// <summary>
        /// Determines if a specific country is an Axis country or not.
        /// In the context of each mode of the UI, it takes into account the countries that are at war with the Axis based upon radio button choices. 
        /// </summary>
        /// <param name="countryID">The ID of the country.</param>
        /// <returns><c>true</c> if the country is an Axis country; otherwise, <c>false</c>.</returns>
        public bool IsAxisCountry(MapInfo.CountryID countryID)
        {
            // if the game controller is null (no game in progress) just use a simple test based upon current country 
            if (europeEngulfedGame == null)
            {
                // With no game in progress, Germany is the only Axis country and every other
                // country counts as Allied.
                return countryID == MapInfo.CountryID.Germany;
            }
            else
            {
                // initial operations mode
                if (currentUIMode == UIMode.AxisInitialOps)
                {
                    // iterate through the list of operational moves and check if the passed in country is one of the countries declared war on in this mode
                    // to be able to deal with diplomatic declarations of war in this op mode phase
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        // When the Axis plans a declaration of war, the target is treated as not
                        // Axis at once, ahead of the controller's own answer.
                        if (move is DeclareWarOperationMove)
                        {
                            if (((DeclareWarOperationMove)move).CountryBeingDeclaredWarOn == countryID)
                                return false;
                        }
                    }
                }
                // initial allied operations mode
                else if (currentUIMode == UIMode.AlliedInitialOps)
                {
                    // iterate through the list of operational moves and check if the passed in country is one of the countries declared war on in this mode
                    // to handle allied declarations of war versus the axis in countries not already at war
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        // When the Allies plan a declaration of war, the target is reported as
                        // Axis, even though nothing has been committed.
                        if (move is DeclareWarOperationMove)
                        {
                            if (((DeclareWarOperationMove)move).CountryBeingDeclaredWarOn == countryID)
                                return true;
                        }
                    }
                }

                // otherwise, just use the game controllers current state of the game for Axis country
                return europeEngulfedGame.IsAxisCountry(countryID);
            }
        }

        /// <summary>
        /// Determines if a specific country is an Allied country or not.
        /// In the context of each mode of the UI, it takes into account the countries that are at war with the Axis based upon radio button choices. 
        /// </summary>
        /// <param name="countryID">The ID of the country.</param>
        /// <returns><c>true</c> if the country is an Allied country; otherwise, <c>false</c>.</returns>
        public bool IsAlliedCountry(MapInfo.CountryID countryID)
        {
            // if the game controller is null (no game in progress) just use a simple test based upon current country 
            if (europeEngulfedGame == null)
            {
                return countryID != MapInfo.CountryID.Germany;
            }
            else
            {
                // initial operations mode
                if (currentUIMode == UIMode.AlliedInitialOps)
                {
                    // iterate through the list of operational moves and check if the passed in country is one of the countries declared war on in this mode
                    // to be able to deal with diplomatic declarations of war in this op mode phase
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        // This mirrors IsAxisCountry: a country the Allies plan to declare war on
                        // stops being Allied, and one the Axis plans to declare war on becomes
                        // Allied.
                        if (move is DeclareWarOperationMove)
                        {
                            if (((DeclareWarOperationMove)move).CountryBeingDeclaredWarOn == countryID)
                                return false;
                        }
                    }
                }
                // initial axis operations mode
                else if (currentUIMode == UIMode.AxisInitialOps)
                {
                    // iterate through the list of operational moves and check if the passed in country is one of the countries declared war on in this mode
                    // to handle axis declarations of war versus the allies in countries not already at war
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        if (move is DeclareWarOperationMove)
                        {
                            if (((DeclareWarOperationMove)move).CountryBeingDeclaredWarOn == countryID)
                                return true;
                        }
                    }
                }

                // otherwise, just use the game controllers current state of the game for Allied country
                return europeEngulfedGame.IsAlliedCountry(countryID);
            }
        }

        /// <summary>
        /// Determines if a specific nation is at war or not.
        /// In the context of each mode of the UI, it takes into account the countries that are at war based upon radio button choices. 
        /// </summary>
        /// <param name="countryID">The ID of the country/nation.</param>
        /// <returns><c>true</c> if the nation is at war; otherwise, <c>false</c>.</returns>
        public bool IsNationAtWar(MapInfo.CountryID countryID)
        {
            if (europeEngulfedGame == null)
            {
                // At the start with no game, only Germany and Poland are at war.
                return countryID == MapInfo.CountryID.Germany || countryID == MapInfo.CountryID.Poland;

            }
            // deal with axis or allied initial operations in which country may DOW via diplomatic move
            else if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AxisInitialOps)
            {
                // A war that is already committed wins. Otherwise a planned declaration brings the
                // target into the war, and a USSR declaration flag does the same for the USSR.
                if (europeEngulfedGame.IsNationAtWar(countryID))
                    return true;
                else
                {
                    // check to see if this move declares this country at war (deal with planning diplomatic moves here)
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        if (move is DeclareWarOperationMove)
                        {
                            if (((DeclareWarOperationMove)move).CountryBeingDeclaredWarOn == countryID)
                                return true;

                            if (((DeclareWarOperationMove)move).USSRDeclaration == true && countryID == MapInfo.CountryID.USSR)
                                return true;
                        }
                    }
                    // In the ops modes the answer is false when nothing is planned, and the
                    // controller is not asked a second time.
                    return false;
                }
            }
            else
                return europeEngulfedGame.IsNationAtWar(countryID);
        }

        /// <summary>
        /// Determines if a specific nation has been conquered or not.
        /// In the context of each mode of the UI, it takes into account the countries that are conquered based upon radio button choices. 
        /// </summary>
        /// <param name="countryID">The ID of the country/nation.</param>
        /// <returns><c>true</c> if the nation has been conquered; otherwise, <c>false</c>.</returns>
        public bool IsNationConquered(MapInfo.CountryID countryID)
        {
            if (europeEngulfedGame == null)
                return false;
            else
                return europeEngulfedGame.IsNationConquered(countryID);
        }

        /// <summary>
        /// Determines if the Vichy regime has been declared or not.
        /// In the context of each mode of the UI, it takes into account the declaration based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if the Vichy regime has been declared; otherwise, <c>false</c>.</returns>
        public bool HasVichyBeenDeclared()
        {
            if (europeEngulfedGame == null)
                return false;
            else
                return europeEngulfedGame.HasVichyBeenDeclared();
        }

        /// <summary>
        /// Determines if enemy units have been inside Germany at any point during the game.
        /// In the context of each mode of the UI, it takes into account the result of combat based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if enemy units have been inside Germany; otherwise, <c>false</c>.</returns>
        public bool enemyUnitsHaveBeenInsideGermany()
        {
            if (europeEngulfedGame == null)
                return false;
            else
                return europeEngulfedGame.enemyUnitsHaveBeenInsideGermany();
        }

        /// <summary>
        /// Determines if Italy has surrendered to the allies.
        /// In the context of each mode of the UI, it takes into account the result of combat based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if Italy has surrendered; otherwise, <c>false</c>.</returns>
        public bool ItalyHasSurrendered()
        {
            if (europeEngulfedGame == null)
                return false;
            else
                return europeEngulfedGame.ItalyHasSurrendered();
        }

        /// <summary>
        /// Determines if Italian morale has collapsed.
        /// In the context of each mode of the UI, it takes into account the result of events (Allied amphib assault on Sicily) based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if Italian morale has collapsed; otherwise, <c>false</c>.</returns>
        public bool ItalianMoraleHasCollapsed()
        {
            if (europeEngulfedGame == null)
                return false;
            else
                return europeEngulfedGame.ItalianMoraleHasCollapsed();
        }

        /// <summary>
        /// Determines if a region has a field fortification or not.
        /// In the context of each mode of the UI, it takes into account the production moves that are planned based upon radio button choices. 
        /// </summary>
        /// <param name="regionID">The ID of the region.</param>
        /// <returns><c>true</c> if the region has a field fortification; otherwise, <c>false</c>.</returns>
        public bool DoesRegionHaveFieldFortification(MapInfo.RegionID regionID)
        {
            if (europeEngulfedGame == null)
                return false;
            else
            {
                // if the game controller says the region has a fortification then return
                if (europeEngulfedGame.DoesRegionHaveFieldFortification(regionID))
                    return true;
                // if its in production mode, iterate through the list of production moves to see if the region has new fortification planned
                else
                {
                    // A planned fortification counts for both sides' production, matched by region
                    // only and not by country.
                    if (currentUIMode == UIMode.AxisProduction || currentUIMode == UIMode.AlliedProduction)
                    {
                        foreach (ProductionMove move in productionMoves)
                        {
                            if (move.ProductionRegion == regionID)
                            {
                                if (move.MoveType == ProductionMove.ProductionMoveType.fortification)
                                    return true;
                            }
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Determines if a region has a heavy field fortification or not.
        /// In the context of each mode of the UI, it takes into account the production moves that are planned based upon radio button choices. 
        /// </summary>
        /// <param name="regionID">The ID of the region.</param>
        /// <returns><c>true</c> if the region has a heavy field fortification; otherwise, <c>false</c>.</returns>
        public bool DoesRegionHaveHeavyFieldFortification(MapInfo.RegionID regionID)
        {
            if (europeEngulfedGame == null)
                return false;
            else
            {
                // if the game controller says the region has a heavy fortification then return
                if (europeEngulfedGame.DoesRegionHaveHeavyFieldFortification(regionID))
                    return true;

                // if its in production mode, iterate through the list of production moves to see if the region has new heavy fortification planned
                else
                {
                    // Planned heavy fortifications are only Soviet, so only Allied production is
                    // checked.
                    if (currentUIMode == UIMode.AlliedProduction)
                    {
                        foreach (ProductionMove move in productionMoves)
                        {
                            if (move.ProductionRegion == regionID)
                            {
                                if (move.MoveType == ProductionMove.ProductionMoveType.sovietHeavyFortification)
                                    return true;
                            }
                        }
                    }


                    return false;
                }
            }
        }

        /// <summary>
        /// Retrieves the force pool list of playing pieces for a playing country.
        /// In the context of each mode of the UI, it takes into account the production moves that are planned based upon radio button choices. 
        /// </summary>
        /// <param name="countryID">The ID of the country.</param>
        /// <returns>A list of playing pieces in the force pool for the specified country.</returns>
        public List<PlayingPiece> GetForcePoolList(MapInfo.CountryID countryID)
        {
            if (europeEngulfedGame == null)
                return new List<PlayingPiece>();
            else
            {
                // get the copied force pool list from the game controller
                List<PlayingPiece> listToReturn = europeEngulfedGame.GetCopiedListOfEEPlayingPiecesFromForcePool(countryID);


                // iterate through the production moves (remove a piece from the list for each new piece planned)
                if (currentUIMode == UIMode.AlliedProduction || currentUIMode == UIMode.AxisProduction)
                {
                    //handle new pieces created
                    foreach (ProductionMove move in productionMoves)
                    {
                        // newly created blocks
                        if (move.MoveType == ProductionMove.ProductionMoveType.newBlock)
                        {
                            if (move.Country == countryID)
                            {
                                // iterate through the list of pieces (that is a copy of the pieces in the force pool)
                                foreach (PlayingPiece piece in listToReturn)
                                {
                                    // if it's a block whose type and strength match the move, drop it from the list
                                    if (piece is Block)
                                    {
                                        // Each planned block takes away exactly one matching
                                        // piece. The break is needed both for that and because
                                        // removing an item invalidates the foreach enumerator.
                                        Block block = (Block)piece;

                                        // match the block type and strength
                                        if (block.getBlockType() == move.ProductionBlockType && block.MaxStrength == move.MaxStrength)
                                        {

                                            //rm from the list
                                            listToReturn.Remove(block);
                                            // If no block matches, the move takes nothing away.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // newly created GSUs
                        else if (move.MoveType == ProductionMove.ProductionMoveType.newGSU)
                        {
                            if (move.Country == countryID)
                            {
                                // remove a GSU from the list
                                foreach (PlayingPiece piece in listToReturn)
                                {
                                    // if it's a GSU, then break as a single GSU was added to this countries list of construction moves
                                    if (piece is GroundSupportUnit)
                                    {
                                        // Any GSU will do, since GSUs are not matched by type or
                                        // strength. The break keeps this to one removal and stops
                                        // the enumerator from running on after the list has
                                        // changed.
                                        listToReturn.Remove(piece);
                                        break;
                                    }
                                }

                            }

                        }
                    }
                }

                return listToReturn;
            }
        }

        /// <summary>
        /// Determines if a block for the Axis can receive replacements to bring it to full strength.
        /// In the context of each mode of the UI, it takes into account unit replacement decisions based upon radio button choices. 
        /// </summary>
        /// <param name="block">The block that is being considered for replacement.</param>
        /// <param name="regionID">The replacement region from which the block is being moved to be replaced (if indeed it can be replaced there).</param>
        /// <returns><c>true</c> if the block can receive replacement; otherwise, <c>false</c>.</returns>
        public bool CanAxisBlockReceiveReplacement(Block block, MapInfo.RegionID regionID)
        {
            if (europeEngulfedGame == null)
                return false;
            else
            {
                // if the block is in supply and it is an Axis country in the region then return true
                if (!block.OutOfSupply)
                {
                    // determine if someone has spent a sa for unlimited replacements in this region
                    bool SASpentUnlimitedReplacement = false;

                    // get the SA data
                    if (UnlimitedReplacementRegions.ContainsKey(regionID))
                    {
                        // Italian blocks use Italy's flag, and every other Axis block uses
                        // Germany's.
                        SASpentForUnlimitedReplacements sa = UnlimitedReplacementRegions[regionID];

                        // return the appropriate value
                        if (block.CountryOwner == MapInfo.CountryID.Italy)
                            SASpentUnlimitedReplacement = sa.italianSASpent;
                        else
                            SASpentUnlimitedReplacement = sa.germanSASpent;

                    }


                    // Spending an unlimited-replacement SA overrides both the enemy control of the
                    // region and the presence of enemy blocks.
                    if (IsAxisCountry(GetRegionControl(regionID)) || SASpentUnlimitedReplacement)
                    {
                        if ((GetRegionsAlliedBlockList(regionID).Count == 0 || SASpentUnlimitedReplacement))
                        {
                            // A block that is already at full strength never qualifies.
                            if ((block.MaxStrength - block.CurrentStrength) != 0)
                            {
                                // if there are ploesti restrictions in effect then check if the block can return at this time
                                bool ploestiRestricted = false;
                                if (PloestiRestrictionsInEffect)
                                {
                                    // get the number of ploesti stats
                                    int avgHigh = 0, avgMedium = 0, avgLow = 0;
                                    // The Ploesti limits only restrict German armor. When
                                    // avgMedium is 3 or more, replacements are blocked.
                                    GetPloestiImportantStats(ref avgHigh, ref avgMedium, ref avgLow);

                                    if (block.CountryOwner == MapInfo.CountryID.Germany)
                                    {
                                        // armor and elite armor are restricted at a medium level of 3 or more
                                        if (block.getBlockType() == Block.BlockType.armor || block.getBlockType() == Block.BlockType.eliteArmor)
                                        {
                                            // The eliteArmor branch below can never be reached,
                                            // because eliteArmor already matches this condition.
                                            // The avgLow test is therefore never applied.
                                            if (avgMedium >= 3)
                                                ploestiRestricted = true;
                                        }
                                        else if (block.getBlockType() == Block.BlockType.eliteArmor)
                                        {
                                            if (avgLow >= 1)
                                                ploestiRestricted = true;
                                        }
                                    }
                                }

                                // if not ploesti restricted, then return
                                if (!ploestiRestricted)
                                {

                                    // block full replacement
                                    if (block.MaxStrength - block.CurrentStrength > 1)
                                        return true;
                                    // if its a home region then the block is eligible for full replacement
                                    if (MapInfo.IsRegionCountryHomeRegion(regionID, block.CountryOwner))
                                        return true;
                                    // if its in the German free replacement zone then a German block is eligible for full replacement
                                    if (block.CountryOwner == MapInfo.CountryID.Germany && MapInfo.IsRegionInGermanFreeReplacementZone(regionID))
                                        return true;
                                    //OR a SA was spent for unlimited repl
                                    if (SASpentUnlimitedReplacement)
                                        return true;
                                }

                            }
                        }
                    }
                }

                // Every case that does not qualify, or is out of supply, ends here.
                return false;
            }
        }

        /// <summary>
        /// Determines if a block for the Allies can receive replacements to bring it to full strength.
        /// In the context of each mode of the UI, it takes into account unit replacement decisions based upon radio button choices. 
        /// </summary>
        /// <param name="block">The block that is being considered for replacement.</param>
        /// <param name="regionID">The replacement region from which the block is being moved to be replaced (if indeed it can be replaced there).</param>
        /// <returns><c>true</c> if the block can receive replacement; otherwise, <c>false</c>.</returns>
        public bool CanAlliedBlockReceiveReplacement(Block block, MapInfo.RegionID regionID)
        {
            if (europeEngulfedGame == null)
                return false;
            else
            {
                // if the block is in supply and it is an Allied country in the region then return true
                if (!block.OutOfSupply)
                {
                    // determine if someone has spent a sa for unlimited replacements in this region
                    bool SASpentUnlimitedReplacement = false;

                    // get the SA data
                    if (UnlimitedReplacementRegions.ContainsKey(regionID))
                    {
                        // US and Free French blocks share the US flag. Any owner not named here
                        // finds no SA spend.
                        SASpentForUnlimitedReplacements sa = UnlimitedReplacementRegions[regionID];

                        // return the appropriate value
                        if (block.CountryOwner == MapInfo.CountryID.GreatBritain)
                            SASpentUnlimitedReplacement = sa.UKSASpent;
                        else if (block.CountryOwner == MapInfo.CountryID.France)
                            SASpentUnlimitedReplacement = sa.frenchSASpent;
                        else if (block.CountryOwner == MapInfo.CountryID.USSR)
                            SASpentUnlimitedReplacement = sa.USSRSASpent;
                        else if (block.CountryOwner == MapInfo.CountryID.USA || block.CountryOwner == MapInfo.CountryID.FreeFrance)
                            SASpentUnlimitedReplacement = sa.USSASpent;

                    }

                    if (IsAlliedCountry(GetRegionControl(regionID)) || SASpentUnlimitedReplacement)
                    {
                        if ((GetRegionsAxisBlockList(regionID).Count == 0 || SASpentUnlimitedReplacement))
                        {
                            if ((block.MaxStrength - block.CurrentStrength) != 0)
                            {

                                // block full replacement
                                if ((block.MaxStrength - block.CurrentStrength) > 1)
                                    return true;
                                // if its a home region then the block is eligible for full replacement
                                if (MapInfo.IsRegionCountryHomeRegion(regionID, block.CountryOwner))
                                    return true;
                                // if its an atlantic port region, then the block is eligible for full replacement
                                if ((block.CountryOwner == MapInfo.CountryID.FreeFrance
                                    || block.CountryOwner == MapInfo.CountryID.None
                                    || block.CountryOwner == MapInfo.CountryID.USA) && MapInfo.IsAtlanticPort(regionID))
                                    return true;
                                //OR a SA was spent for unlimited repl
                                if (SASpentUnlimitedReplacement)
                                    return true;


                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the countries that have spent SA for unlimited replacement in a specific region.
        /// In the context of each mode of the UI, it takes into account unlimited replacement decisions based upon radio button choices. 
        /// </summary>
        /// <param name="region">The ID of the region.</param>
        /// <returns>A list of countries that spent SA for unlimited replacement in the specified region.</returns>
        public List<MapInfo.CountryID> GetCountriesThatHaveSpentSAUnlimitedReplacement(MapInfo.RegionID region)
        {
            if (europeEngulfedGame == null)
                return new List<MapInfo.CountryID>();
            else
            {
                // The countries are added in a fixed order, not in the order they spent.
                List<MapInfo.CountryID> spentCountries = new List<MapInfo.CountryID>();
                if (UnlimitedReplacementRegions.ContainsKey(region))
                {
                    SASpentForUnlimitedReplacements sa = UnlimitedReplacementRegions[region];
                    if (sa.frenchSASpent)
                        spentCountries.Add(MapInfo.CountryID.France);
                    if (sa.germanSASpent)
                        spentCountries.Add(MapInfo.CountryID.Germany);
                    if (sa.italianSASpent)
                        spentCountries.Add(MapInfo.CountryID.Italy);
                    if (sa.UKSASpent)
                        spentCountries.Add(MapInfo.CountryID.GreatBritain);
                    if (sa.USSASpent)
                        spentCountries.Add(MapInfo.CountryID.USA);
                    if (sa.USSRSASpent)
                        spentCountries.Add(MapInfo.CountryID.USSR);
                }

                return spentCountries;
            }
        }

        /// <summary>
        /// Gets the countries that have spent SA for retreat from combat without a rear guard in a region.
        /// In the context of each mode of the UI, it takes into account the retreat decisions based upon radio button choices. 
        /// </summary>
        /// <param name="region">The ID of the region.</param>
        /// <returns>A list of countries that spent SA for retreat without a rear guard in the specified region.</returns>
        public List<MapInfo.CountryID> GetCountriesThatHaveSpentSARetreatFromCombatWithoutRearGuard(MapInfo.RegionID region)
        {
            if (europeEngulfedGame == null)
                return new List<MapInfo.CountryID>();
            else
            {
                List<MapInfo.CountryID> spentCountries = new List<MapInfo.CountryID>();

                // for opsmode, iterate through list for newly declared moves
                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AlliedInitialOps
                    || currentUIMode == UIMode.AxisBreakthroughOpsMovement
                    || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
                {
                    // Only moves planned in the ops modes are reported, so in other modes the list
                    // is always empty.
                    foreach (OperationalMove move in OperationalMoves)
                    {
                        if (move is SpendSAForRetreatWithoutRearGuard)
                        {
                            if (((SpendSAForRetreatWithoutRearGuard)move).RegionSpentIn == region)
                            {
                                // The same country appears once for each spend in the region.
                                spentCountries.Add(((SpendSAForRetreatWithoutRearGuard)move).CountrySpent);
                            }
                        }
                    }
                }

                return spentCountries;
            }
        }

        /// <summary>
        /// Determines whether a battle is done in a region.
        /// In the context of each mode of the UI, it takes into account the result of combat based upon radio button choices. 
        /// </summary>
        /// <param name="regionID">The ID of the region.</param>
        /// <returns><c>true</c> if the battle is done in the region; otherwise, <c>false</c>.</returns>
        public bool IsBattleDone(MapInfo.RegionID regionID)
        {
            if (europeEngulfedGame == null)
                return false;
            else
            {
                // iterate through the list of combat moves made
                if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase
                    || currentUIMode == UIMode.AxisRetreatBeforeCombat || currentUIMode == UIMode.AlliedRetreatBeforeCombat)
                {
                    // go through all county combat moves against the axis in the initial combat phase
                    foreach (CombatMove move in combatMoves)
                    {
                        // if we have a combat move for a battle in this region, the a battle is done 
                        if (move.BattleRegion == regionID)
                        {
                            // In the breakthrough modes only the single planned breakthrough
                            // combat counts.
                            return true;
                        }
                    }
                }
                // breakthrough combats are only done in their own phase, so it's straightforward to check for them, allies or axis
                else if (currentUIMode == UIMode.AlliedBreakthroughCombat || currentUIMode == UIMode.AxisBreakthroughCombat)
                {
                    if (breakThroughCombatMove != null)
                    {
                        // if region matches, return true
                        if (breakThroughCombatMove.BattleRegion == regionID)
                            return true;

                    }
                }

                // must not be done
                return false;
            }
        }

        /// <summary>
        /// Gets the new battle status for units occupying the positions of a land region after a move.
        /// </summary>
        /// <param name="regionID">The ID of the region.</param>
        /// <returns>The new battle status for units occupying the positions of the land region after a move.</returns>
        public LandRegionState.NewBattleStatus GetNewBattleStatus(MapInfo.RegionID regionID)
        {
            // return the new battle status from europe engulfed controller
            if (europeEngulfedGame == null)
                return LandRegionState.NewBattleStatus.notNew;
            else
                return europeEngulfedGame.GetNewBattleStatus(regionID);

        }

        /// <summary>
        /// Determines if a region for units occupying the positions of a land region after a move is a new battle.
        /// In the context of each mode of the UI, it takes into account combat based upon radio button choices. 
        /// </summary>
        /// <param name="region">The ID of the region.</param>
        /// <returns><c>true</c> if the region is a new battle; otherwise, <c>false</c>.</returns>
        public bool IsNewBattle(MapInfo.RegionID region)
        {
            if (europeEngulfedGame == null)
                return false;
            // if in axis opsmode, and its a move by the axis, then the region will need to be adjusted
            else if (MapInfo.IsLandRegion(region))
            {
                // A region is a new battle when the committed state shows Allied blocks but no
                // Axis blocks there, and the planned moves now put Axis blocks in. The planned
                // lists reflect retreats before combat.
                if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                {

                    // check that this is a new battle, that we move into at least 1 axis block

                    // there is already a allied piece but no axis pieces (accounting for retreat before combat among allies in ops mode)
                    if (GetRegionsAlliedBlockList(region).Count > 0 && europeEngulfedGame.GetRegionsAxisBlockList(region).Count == 0)
                    {
                        // and now the axis move a piece here (accounting for axis retreat before combat in ops mode)
                        if (GetRegionsAxisBlockList(region).Count > 0)
                            return true;
                    }
                }
                // if in allied opsmode, and its a move by the allies, then the region will need to be adjusted
                else if (currentUIMode == UIMode.AlliedInitialOps || currentUIMode == UIMode.AlliedBreakthroughOpsMovement)
                {

                    // check that this is a new battle, that we move into at least 1 allied block
                    // there is already a axis piece but no allied pieces (accountint for retreat before combat among axis in ops mode)
                    if (GetRegionsAxisBlockList(region).Count > 0 && europeEngulfedGame.GetRegionsAlliedBlockList(region).Count == 0)
                    {
                        // and now the allies move a piece here (accounting for allied retreat before combat in ops mode)
                        if (GetRegionsAlliedBlockList(region).Count > 0)
                            return true;
                    }

                }
                // if in combat mode, then the region will need to be re-evaluted if there's been a retreat
                else
                {
                    if (currentUIMode == UIMode.AlliedInitialCombatPhase || currentUIMode == UIMode.AxisInitialCombatPhase
                        || currentUIMode == UIMode.AlliedRetreatBeforeCombat || currentUIMode == UIMode.AxisRetreatBeforeCombat)
                    {
                        // go through all county combat moves against the axis (to account for new battles created by allied counterattacks for axis retreats)
                        foreach (CombatMove move in combatMoves)
                        {
                            // if we have a combat move for a battle in this region, the not a new battle
                            if (move.BattleRegion == region)
                            {
                                // A region already fought in this phase is never a new battle
                                // again.
                                return false;
                            }
                        }

                        // since we haven't done this battle in axis initial combat phase, just refer the info to the controller
                        return europeEngulfedGame.IsNewBattle(region);

                    }
                    else if (currentUIMode == UIMode.AlliedCounterAttack || currentUIMode == UIMode.AxisCounterAttack)
                    {
                        // go through all county combat moves against the axis (to account for axis counter-attacks in regions where allies have already counter-attacked)
                        foreach (CombatMove move in listOfCombatMovesTakenInCombatPhase)
                        {
                            // if we have a combat move for a battle in this region, the not a new battle
                            if (move.BattleRegion == region)
                            {
                                return false;
                            }
                        }

                        // since we haven't done this battle in a counter attack by allies, just refer the battle info to the controller
                        return europeEngulfedGame.IsNewBattle(region);

                    }
                    else
                    {
                        return europeEngulfedGame.IsNewBattle(region);
                    }

                }

                // No branch before this returns true unless a new battle is found, so false means
                // none.
                return false;
            }
            // must be a sea region.  throw an exception
            else
            {
                // Battles only happen on land, so asking this of a sea region is a caller error.
                throw new InvalidOperationException("Cannot ask for new battle status from a sea region");
            }
        }

        /// <summary>
        /// Gets the current weather at a region.
        /// In the context of each mode of the UI, it takes into account combat based upon radio button choices. 
        /// </summary>
        /// <param name="region">The ID of the region.</param>
        /// <returns>The current weather at the specified region.</returns>
        public GameState.Weather GetCurrentWeatherAtRegion(MapInfo.RegionID region)
        {
            if (europeEngulfedGame == null)
                return GameState.Weather.Clear;
            else
                return europeEngulfedGame.GetCurrentWeatherAtRegion(region);

        }

        /// <summary>
        /// Gets the number of strategic moves for a country.
        /// In the context of each mode of the UI, it takes into account strat moves made based upon radio button choices. 
        /// </summary>
        /// <param name="country">The ID of the country.</param>
        /// <returns>The number of strategic moves for the specified country.</returns>
        public int GetNumStratMovesForCountry(MapInfo.CountryID country)
        {
            // if the game controller is null (no game in progress) then return 0 strat moves
            if (europeEngulfedGame == null)
                return 0;
            else
            {
                int numStratMoves;
                // deal with initial stat moves for axis
                if (currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
                {
                    // Axis strat moves come from two pools. Italy has its own count, and every
                    // other Axis country draws on Germany's, whatever country was passed in.
                    if (country == MapInfo.CountryID.Italy)
                    {
                		numStratMoves = europeEngulfedGame.GetNumStratMovesForCountry(MapInfo.CountryID.Italy);
                        // remove all moves
                        foreach (StrategicMove move in listOfStrategicMoves)
                        {
                            if (move.Country == MapInfo.CountryID.Italy)
                                numStratMoves--;

                        }

                        // Planned Italian moves can outnumber the controller's count, so the
                        // result is floored at zero rather than going negative; e.g. 2 available
                        // and 3 planned gives 0, not -1.
                        return Math.Max(0, numStratMoves);
                    }
                    else
                    {
                        numStratMoves = europeEngulfedGame.GetNumStratMovesForCountry(MapInfo.CountryID.Germany);
                        // remove all moves
                        foreach (StrategicMove move in listOfStrategicMoves)
                        {
                            // not an Italian move
                            if (move.Country != MapInfo.CountryID.Italy)
                                numStratMoves--;

                        }

                        return Math.Max(0, numStratMoves);
                    }

                }
                // deal with initial strat moves for allies
                else if (currentUIMode == UIMode.AlliedInitialStrat || currentUIMode == UIMode.AlliedBreakthroughStrat)
                {
                    numStratMoves = europeEngulfedGame.GetNumStratMovesForCountry(country);
                    // remove all moves
                    foreach (StrategicMove move in listOfStrategicMoves)
                    {
                        // A planned around-the-Cape move uses up all British strat moves. The loop
                        // stops at once, so later moves in the list are not counted for Britain.
                        if (move.AroundTheCape && country == MapInfo.CountryID.GreatBritain)
                        {
                            numStratMoves = 0;
                            break;
                        }
                        // match country
                        if (move.Country == country)
                            numStratMoves--;
                        // deal with the remaining allied moves that are not French, Soviet or US
                        else if (country == MapInfo.CountryID.None
                        && move.Country != MapInfo.CountryID.France
                            && move.Country != MapInfo.CountryID.USSR
                            && move.Country != MapInfo.CountryID.USA)
                        {
                            numStratMoves--;
                        }
                        // and deal with US moving french free zone sailings
                        else if (country == MapInfo.CountryID.USA && move.Country == MapInfo.CountryID.FreeFrance)
                            numStratMoves--;
                    }

                    // The floor at zero keeps a count that was reset or overspent from going below
                    // zero.
                    return Math.Max(0, numStratMoves);
                }
                else
                    return europeEngulfedGame.GetNumStratMovesForCountry(country);
            }
        }

        /// <summary>
        /// Determines if a German unit has used an Italian sea transport this turn.
        /// In the context of each mode of the UI, it takes into account ops moves made based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if a German unit has used an Italian sea transport this turn; otherwise, <c>false</c>.</returns>
        public bool HasGermanUnitUsedItalianSeaTransportThisTurn()
        {
            // return false if there is no game going on
            if (europeEngulfedGame == null)
                return false;
            else
            {
                // if we have already sent unit(s) by italian sea transport by a german move, then return true
                if (europeEngulfedGame.HasGermanUnitUsedItalianSeaTransportThisTurn() == true)
                    return true;
                else
                {
                    // deal with axis operational player turn
                    if (currentUIMode == UIMode.AxisInitialOps || currentUIMode == UIMode.AxisBreakthroughOpsMovement)
                    {
                        // go through all operational moves made so far
                        SeaMoveOperationalMove seaOpMove;
                        // Only sea transport through the Mediterranean counts as Italian shipping.
                        foreach (OperationalMove move in OperationalMoves)
                        {
                            // if it's a sea move operational move
                            if (move is SeaMoveOperationalMove)
                            {
                                seaOpMove = (SeaMoveOperationalMove)move;

                                // if it's sea transport through med and a German ground unit is embarking the seaOp move, return true
                                if (seaOpMove.SeaRegionTransportedThrough == MapInfo.RegionID.MediteraneanSea)
                                {
                                    // if a German unit is being shipped by Italian shipping, then return true
                                    if (seaOpMove.HasAGermanGroundUnitEmbarking() == true)
                                        return true;

                                }
                            }
                        }

                    }
                    // deal with axis strat player turn
                    else if (currentUIMode == UIMode.AxisInitialStrat || currentUIMode == UIMode.AxisBreakthroughStrat)
                    {
                        // go through all strategic moves made so far
                        foreach (StrategicMove move in listOfStrategicMoves)
                        {
                            // if we have a german unit embarking via med sea transport also return true
                            if (move.Piece.CountryOwner == MapInfo.CountryID.Germany)
                            {
                                if (move.Piece is Block)
                                {
                                    // Only German blocks are checked here, not other German
                                    // pieces.
                                    foreach (MapInfo.RegionID region in move.SeaRegions)
                                    {
                                        if (region == MapInfo.RegionID.MediteraneanSea)
                                            return true;
                                    }
                                }

                            }
                        }

                    }



                    return false;
                }
            }
        }

        /// <summary>
        /// Determines if Germany and the USSR have been at war since the start of the turn.
        /// In the context of each mode of the UI, it takes into account operational moves made based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if Germany and the USSR have been at war since the start of the turn; otherwise, <c>false</c>.</returns>
        public bool HasGermanyAndUSSRBeenAtWarSinceStartOfTurn()
        {
            // return false if there is no game going on
            if (europeEngulfedGame == null)
                return false;

            else
                return europeEngulfedGame.HasGermanyAndUSSRBeenAtWarSinceStartOfTurn();
        }

        /// <summary>
        /// Determines if Vichy France has been at war since the beginning of the turn.
        /// In the context of each mode of the UI, it takes into account operational moves made based upon radio button choices. 
        /// </summary>
        /// <returns><c>true</c> if Vichy France has been at war since the beginning of the turn; otherwise, <c>false</c>.</returns>
        public bool HasVichyFranceBeenWarSinceBeginningOfTurn()
        {
            // return false if there is no game going on
            if (europeEngulfedGame == null)
                return false;

            else
                return europeEngulfedGame.VichyFranceAtWarSinceBeginningOfTurn();

        }

        /// <summary>
        /// Determines if Novgorod has fallen.
        /// </summary>
        /// <returns><c>true</c> if Novgorod has fallen; otherwise, <c>false</c>.</returns>
        public bool NovgorodHasFallen()
        {
            // return false if there is no game going on
            if (europeEngulfedGame == null)
                return false;

            else
                return europeEngulfedGame.NovgorodHasFallen();

        }

        /// <summary>
        /// Determines if Leningrad has fallen.
        /// </summary>
        /// <returns><c>true</c> if Leningrad has fallen; otherwise, <c>false</c>.</returns>
        public bool LeningradHasFallen()
        {
            // return false if there is no game going on
            if (europeEngulfedGame == null)
                return false;

            else
                return europeEngulfedGame.LeningradHasFallen();
        }

        /// <summary>
        /// Determines if the western allies have controlled a French region or a beach head place after 1942
        /// </summary>
        /// <returns><c>true</c> if they have; otherwise, <c>false</c>.</returns>
        public bool HaveAlliesSuccessfullyControlledFranceRegionOrPlacedBeachHeadAfter1942()
        {
            // return false if there is no game going on
            if (europeEngulfedGame == null)
                return false;

            else
                return europeEngulfedGame.HaveAlliesSuccessfullyControlledFranceRegionOrPlacedBeachHeadAfter1942();

        }

        // Returns the last Axis minor to receive a free step
        public MapInfo.CountryID GetAxisMinorStepMarker()
        {
            // return Hungary if there is no game going on
            if (europeEngulfedGame == null)
                return MapInfo.CountryID.Hungary;

            else
            {
                // check to see if there is an ongoing axis minor production move        
                if (currentUIMode == UIMode.AxisProduction)
                {
                    // look for an Axis minor production move for a step of ground unit
                    foreach (ProductionMove move in productionMoves)
                    {
                        // An infantry move for an Axis minor only moves the marker when it names a
                        // different minor than the one that last received a free step. The first
                        // matching move in the list wins.
                        if (MapInfo.IsAxisMinorPower(move.Country) && move.ProductionBlockType == Block.BlockType.infantry && move.Country != europeEngulfedGame.LastAxisMinorToReceiveFreeStep() )
                        {
                            // While production is being planned the marker already shows the minor
                            // about to receive the step, before the moves are committed.
                            return move.Country;
                        }
                    }

                }

                // return the controller
                return europeEngulfedGame.LastAxisMinorToReceiveFreeStep();
            }

        }






        // get the German StratWarfareEffect on eligability to form merged raf/ra
        public int GetGermanStratWarfareEffectOnStratMoves()
        {
            // return 0 if there is no game going on
            if (europeEngulfedGame == null)
                return 0;

            else
            {
                return europeEngulfedGame.GetGermanStratWarfareEffectOnStratMoves();
            }
        }

        // get the wallied StratWarfareEffect on eligability to form merged raf/raf
        public int GetWAlliesStratWarfareEffectOnStratMoves()
        {
            // return 0 if there is no game going on
            if (europeEngulfedGame == null)
                return 0;

            else
            {
                return europeEngulfedGame.GetWAlliesStratWarfareEffectOnStratMoves();
            }
        }

        // Gets Ops overlord influence; 0 = national, 1-3 are OO levels and effects
        public int GetOperationOverlordEffect()
        {
            // return 0 if there is no game going on
            if (europeEngulfedGame == null)
                return 0;

            else
            {
                return europeEngulfedGame.GetOperationOverlordEffect();
            }
        }

        // Gets the next fleet allowed (to deal with blitz KM here in the UI layer)
        public GameTurn.GameDate GetNextFleetAllowed(MapInfo.CountryID country)
        {
            // Unlike the other members, this one has no null check. Calling it with no game in
            // progress throws NullReferenceException.
            return europeEngulfedGame.GetNextFleetAllowed(country);
            
        }
        #endregion








    }
}
