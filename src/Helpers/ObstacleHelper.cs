/*
 * Generates batches of five upcoming obstacles, each with a side flag, stored in the parallel
 * lists ObstacleList and IsLeftSideList at matching indices. Normal batches chain each pick on the
 * previous one. The last type may repeat with a per-type, per-difficulty chance; otherwise a new
 * type is drawn from weighted Config tables indexed by
 * AngryChefGame.PlayerVariable.DifficultLevel. Sides likewise depend on the previous side. Group
 * batches are fixed: every entry is Stone and sides alternate starting with left, and both
 * producer methods clear the lists first, so each call replaces the previous batch.
 */
using System;
using System.Collections.Generic;
using AEMobile.Android.GameFramework;
using AngryChef.Common;
using AngryChef.Enums;
using Microsoft.Xna.Framework;

namespace AngryChef.Helpers {
    public class ObstacleHelper {
        public Int32 ExsitObstacleCount;
        System.Random random;
        /// <summary>
        /// IsLeftSideList[i] gives the side for ObstacleList[i]; both lists grow together in the
        /// producer loops.
        /// </summary>
        public List<Boolean> IsLeftSideList;
        public List<ObstructionCategory> ObstacleList;
        public ObstacleHelper() {
            this.ExsitObstacleCount = 0;
            this.random = RandomManager.Current;
            this.ObstacleList = new List<ObstructionCategory>();
            this.IsLeftSideList = new List<Boolean>();
        }

        public void ProduceObstacleList() {
            ObstacleList.Clear();
            IsLeftSideList.Clear();
            // Each pass appends one obstacle and one side, so both lists end with exactly five
            // entries.
            while(ObstacleList.Count < 5) {
                ObstructionCategory nextObstruction = RandomObstruction();
                ObstacleList.Add(nextObstruction);
                IsLeftSideList.Add(RandomLeft());
            }
        }

        public void ProduceGroupObstacleList() {
            ObstacleList.Clear();
            IsLeftSideList.Clear();
            while(ObstacleList.Count < 5) {
                ObstructionCategory nextObstruction = RandomGroupObstruction();
                ObstacleList.Add(nextObstruction);
                IsLeftSideList.Add(RandomGroupLeft());
            }
        }

        private Boolean GetLastLeftSide() {
            if(IsLeftSideList.Count == 0) {
                // An empty list reports right, so the first side of a normal batch is left with a
                // 70% chance, and the first side of a group batch is always left.
                return false;
            }
            return IsLeftSideList[IsLeftSideList.Count - 1];
        }
        private Boolean RandomLeft() {
            // Next(100) yields 0 to 99: after a left side the next is left 30% of the time,
            // otherwise 70%, so the side switches 70% of the time either way.
            Int32 side = random.Next(100);
            if(GetLastLeftSide()) {
                if(side < 30) {
                    return true;
                } else {
                    return false;
                }
            } else {
                if(side < 70) {
                    return true;
                } else {
                    return false;
                }
            }
        }
        private Boolean RandomGroupLeft() {
            // Strictly alternates, giving true, false, true, false, true for a five-entry batch.
            return !GetLastLeftSide();
        }


        /// <summary>
        /// Returns the percent chance, compared against a 0–99 draw, that the last obstacle type
        /// repeats, looked up by type and difficulty. The -1 for an empty list or an unlisted type
        /// means never repeat, since no draw falls below -1.
        /// </summary>
        private Int32 GetLastSamePby() {
            if(ObstacleList.Count == 0) {
                return -1;
            }
            ObstructionCategory lastOstruction = ObstacleList[ObstacleList.Count - 1];
            switch(lastOstruction) {
                case ObstructionCategory.Monkey:
                    return Config.MonkeySamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                case ObstructionCategory.Cockroach:
                    return Config.CockroachSamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                case ObstructionCategory.Spider:
                    return Config.SpiderSamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                case ObstructionCategory.Housefly:
                    return Config.HouseflySamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                case ObstructionCategory.Flower:
                    return Config.FlowerSamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                case ObstructionCategory.Stump:
                    return Config.StumpSamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                case ObstructionCategory.Stone:
                    return Config.StoneSamePby[AngryChefGame.PlayerVariable.DifficultLevel];
                default:
                    return -1;
            }
        }
        private ObstructionCategory GetLastObstruction() {
            if(ObstacleList.Count == 0) {
                return ObstructionCategory.None;
            }
            return ObstacleList[ObstacleList.Count - 1];
        }
        private ObstructionCategory RandomNewObstruction(ObstructionCategory _lastobstruction) {
            ObstructionCategory nextObstruction = ObstructionCategory.Monkey;
            // Two independent draws in 0–99: the first chooses between the
            // Flower/Housefly/Stump/Stone family and the Monkey/Cockroach/Spider family, and the
            // second picks a type within that family.
            Int32 jumpDodgeRatio = random.Next(100);
            Int32 pbyRatio = random.Next(100);
            // A draw below JumpDodgePby selects the first family, so a JumpDodgePby of 60 gives it
            // 60 of 100 outcomes.
            if(jumpDodgeRatio < Config.JumpDodgePby[AngryChefGame.PlayerVariable.DifficultLevel]) {
                switch(_lastobstruction) {
                    case ObstructionCategory.Monkey:
                    // Monkey, None and every type outside this family share the full table, whose
                    // Config values act as cumulative ceilings. With 20, 50 and 80, a draw of 0–20
                    // gives Flower, 21–50 Housefly, 51–80 Stump and 81–99 Stone; because of the ≤
                    // test, a ceiling of t covers t + 1 draws.
                    default:
                        if(pbyRatio <= Config.FlowerProducePby[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Flower;
                        } else if(pbyRatio <= Config.HouseflyProducePby[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Housefly;
                        } else if(pbyRatio <= Config.StumpProducePby[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Stump;
                        } else {
                            nextObstruction = ObstructionCategory.Stone;
                        }
                        break;
                    // After Housefly the reduced Sim tables leave Housefly out, and the second
                    // ceiling is the sum of two Sim values: Flower 30 and Stump 40 give Flower for
                    // 0–30, Stump for 31–70 and Stone for 71–99.
                    case ObstructionCategory.Housefly:
                        if(pbyRatio <= Config.FlowerProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Flower;
                        } else if(pbyRatio <= Config.StumpProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel] +
                                                                                Config.FlowerProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Stump;
                        } else {
                            nextObstruction = ObstructionCategory.Stone;
                        }
                        break;
                    // Same scheme with Flower left out; Housefly takes the first band.
                    case ObstructionCategory.Flower:
                        if(pbyRatio <= Config.HouseflyProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Housefly;
                        } else if(pbyRatio <= Config.StumpProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel] +
                                                                                Config.HouseflyProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Stump;
                        } else {
                            nextObstruction = ObstructionCategory.Stone;
                        }
                        break;
                    // Stump left out; the bands go Flower, then Housefly, then Stone.
                    case ObstructionCategory.Stump:
                        if(pbyRatio <= Config.FlowerProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Flower;
                        } else if(pbyRatio <= Config.HouseflyProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel] +
                                                                                Config.FlowerProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Housefly;
                        } else {
                            nextObstruction = ObstructionCategory.Stone;
                        }
                        break;
                    // Stone left out; the last band falls to Stump.
                    case ObstructionCategory.Stone:
                        if(pbyRatio <= Config.FlowerProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Flower;
                        } else if(pbyRatio <= Config.HouseflyProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel] +
                                                                                Config.FlowerProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Housefly;
                        } else {
                            nextObstruction = ObstructionCategory.Stump;
                        }
                        break;
                }

            } else {
                // This family works the same way: after Monkey, Cockroach or Spider the next pick
                // is one of the other two, split by a single Sim ceiling.
                switch(_lastobstruction) {
                    case ObstructionCategory.Monkey:
                        if(pbyRatio <= Config.CockroachProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Cockroach;
                        } else {
                            nextObstruction = ObstructionCategory.Spider;
                        }
                        break;
                    case ObstructionCategory.Cockroach:
                        if(pbyRatio <= Config.MonkeyProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Monkey;
                        } else {
                            nextObstruction = ObstructionCategory.Spider;
                        }
                        break;
                    case ObstructionCategory.Spider:
                        if(pbyRatio <= Config.CockroachProducePbySim[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Cockroach;
                        } else {
                            nextObstruction = ObstructionCategory.Monkey;
                        }
                        break;
                    // None and every first-family type use cumulative ceilings across all three:
                    // Cockroach, then Monkey, then Spider.
                    default:
                        if(pbyRatio <= Config.CockroachProducePby[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Cockroach;
                        } else if(pbyRatio <= Config.MonkeyProducePby[AngryChefGame.PlayerVariable.DifficultLevel]) {
                            nextObstruction = ObstructionCategory.Monkey;
                        } else {
                            nextObstruction = ObstructionCategory.Spider;
                        }
                        break;
                }
            }
            return nextObstruction;
        }
        private ObstructionCategory RandomNewGroupObstruction() {
            // Group batches always start with Stone.
            return ObstructionCategory.Stone;
        }
        private ObstructionCategory RandomObstruction() {
            ObstructionCategory nextObstruction;
            // The first entry has no predecessor, so it is drawn with None, which lands in the
            // default branch of whichever family is chosen.
            if(ObstacleList.Count == 0) {
                nextObstruction = RandomNewObstruction(ObstructionCategory.None);
            } else {
                Int32 samePby = GetLastSamePby();
                Int32 pbyRatio = random.Next(100);
                ObstructionCategory lastObstruction = GetLastObstruction();
                // Repeats the last type when the draw falls below its same-chance, so a chance of
                // 25 repeats on draws 0–24. Every branch of RandomNewObstruction excludes the type
                // it is given, so repeats come only from this branch.
                if(pbyRatio < samePby) {
                    nextObstruction = lastObstruction;
                } else {
                    nextObstruction = RandomNewObstruction(lastObstruction);
                }
            }
            return nextObstruction;
        }
        private ObstructionCategory RandomGroupObstruction() {
            ObstructionCategory nextObstruction;
            if(ObstacleList.Count == 0) {
                nextObstruction = RandomNewGroupObstruction();
            } else {
                // Each later entry copies the previous one, so every group entry is Stone.
                nextObstruction = GetLastObstruction();
            }
            return nextObstruction;
        }
    }
}
