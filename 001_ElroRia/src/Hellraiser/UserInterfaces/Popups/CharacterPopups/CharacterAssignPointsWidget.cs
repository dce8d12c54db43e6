using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.UserInterface.Widgets;
using Core.Localization;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
    public class CharacterAssignPointsWidget : Widget
    {
        /// <summary>
        /// Order must match the view instances and the label array in Init, since all three are
        /// read by the same index.
        /// </summary>
        private EActorStatType[] types = new[]
        {
            EActorStatType.Health, EActorStatType.Attack, EActorStatType.Defense, EActorStatType.Initiative
        };

        /// <summary>
        /// One row per EClassType value, in the order Enum.GetValues returns them (by underlying
        /// value). More class values than rows throws in CreateAutoAssignments; fewer rows leaves
        /// classes without an entry.
        /// </summary>
        private EActorStatType[][] autoAssignmentPriorities = new[]
        {
            new[]
            {
                EActorStatType.Health, EActorStatType.Attack, EActorStatType.Defense, EActorStatType.Initiative
            },
            new[]
            {
                EActorStatType.Attack, EActorStatType.Initiative, EActorStatType.Health, EActorStatType.Defense
            },
            new[]
            {
                EActorStatType.Health, EActorStatType.Defense, EActorStatType.Attack, EActorStatType.Initiative
            },
            new[]
            {
                EActorStatType.Attack, EActorStatType.Initiative, EActorStatType.Health, EActorStatType.Defense
            },
            new[]
            {
                EActorStatType.Health, EActorStatType.Initiative, EActorStatType.Attack, EActorStatType.Defense
            },
            new[]
            {
                EActorStatType.Health, EActorStatType.Attack, EActorStatType.Initiative, EActorStatType.Defense
            },
            new[]
            {
                EActorStatType.Health, EActorStatType.Attack, EActorStatType.Initiative, EActorStatType.Defense
            },
        };

        private List<CharacterAssignPointsView> assignPointsViews;

        private int _maxPoints;
        private int _unspentPoints;
        private bool _hasChanged;

        private ActorDataModel _actor;
        private Action _onSpentPointsChanged;

        private FusionsBalancingModel _fusionsBalancingModel;

        private SendProtoNetMessageSignal _sendProtoNetMessageSignal;

        private Dictionary<EClassType, List<EActorStatType>> autoAssignmentPrioritiesPerClass;

        public CharacterAssignPointsWidget()
        {
        }

        public void Init(SendProtoNetMessageSignal sendProtoNetMessageSignal, ActorDataModel Actor, Action OnSpentPointsChanged)
        {
            _fusionsBalancingModel = Things.Get<FusionsBalancingModel>();

            _sendProtoNetMessageSignal = sendProtoNetMessageSignal;

            _actor = Actor;

            _onSpentPointsChanged = OnSpentPointsChanged;

            // The points available to spend equal the actor's upgrade level.
            _maxPoints = Actor.GetLevel(ELevelLikeThing.UPGRADE);

            // At least four views are expected, in the same order as types.
            assignPointsViews = this.GetAllWidgetInstances<CharacterAssignPointsView>();
            var textArray = new[]
            {
                "characterManagement_dialog_stats_hp",
                Actor.AttackType == EAttackType.Physical ? "characterManagement_dialog_stats_physical_attack" : "characterManagement_dialog_stats_magic_attack",
                "characterManagement_dialog_stats_defense",
                "characterManagement_dialog_stats_initiative"
            };

            for (var i = 0; i < types.Length; i++)
            {
                assignPointsViews[i].Init(types[i], Actor, Localize.Text(textArray[i]), Actor.GetUpgradePoints(types[i]), OnSpentPointChanged);
            }

            // Runs after the views are initialised, because it reads their CurrentAmount.
            _unspentPoints = CalculateUnspentPointsLocally();
            for (var i = 0; i < types.Length; i++)
            {
                assignPointsViews[i].UpdateData(Actor.GetUpgradePoints(types[i]), _unspentPoints);
            }

            // Must run before AutoAssignPoints, which looks up the class priorities built here.
            CreateAutoAssignments();
        }

        private void CreateAutoAssignments()
        {
            autoAssignmentPrioritiesPerClass = new Dictionary<EClassType, List<EActorStatType>>();
            var classArray = (EClassType[]) Enum.GetValues(typeof(EClassType));
            for (var i = 0; i < classArray.Length; i++)
            {
                autoAssignmentPrioritiesPerClass[classArray[i]] = new List<EActorStatType>(autoAssignmentPriorities[i]);
            }
        }

        public int UnspentPoints
        {
            get
            {
                return _unspentPoints;
            }
        }

        public bool HasChanged
        {
            get
            {
                return _hasChanged;
            }
        }

        public void SetUnchanged()
        {
            _hasChanged = false;
        }

        public int MaxPoints
        {
            get
            {
                return _maxPoints;
            }
        }

        /// <summary>
        /// Picks the stat with the lowest current amount. Ties go to whichever tied stat comes
        /// first in the actor's class priority list. Example: amounts {3,2,2,5} tie Attack and
        /// Defense at 2, and the priority row Health, Defense, Attack, Initiative picks Defense.
        /// With no tie, the first minimum in types order wins.
        /// </summary>
        private int GetNextStatForAutoAssign()
        {
            var current = new int[types.Length];
            var minValue = int.MaxValue;
            var default_for_normal = -1;
            for (var i = 0; i < types.Length; i++)
            {
                current[i] = assignPointsViews[i].CurrentAmount;
                if (current[i] < minValue)
                {
                    minValue = current[i];
                    default_for_normal = i;
                }
            }

            var minValueArray = new bool[types.Length];
            var minValueCount = 0;
            for (var i = 0; i < types.Length; i++)
            {
                if (current[i] == minValue)
                {
                    minValueArray[i] = true;
                    minValueCount++;
                }
            }

            var selected = default_for_normal;
            if (minValueCount > 1)
            {
                var classPrios = autoAssignmentPrioritiesPerClass[_actor.ClassType];
                for (var i = 0; i < classPrios.Count; i++)
                {
                    var eType = classPrios[i];
                    // Indexing by the enum's numeric value assumes it equals that stat's position
                    // in types.
                    if (minValueArray[(int) eType])
                    {
                        selected = (int) eType;
                        break;
                    }
                }
            }

            return selected;
        }

        /// <summary>
        /// Adds one point at a time so each pick sees the previous additions, which spreads points
        /// evenly. Example: six points added to {0,0,0,0} give each stat one, then the extra two go
        /// to the first two stats in class priority.
        /// </summary>
        public void AutoAssignPoints()
        {
            var points = CalculateSpentPoints();
            for (var i = points; i < points + UnspentPoints; ++i)
            {
                var statToInvest = GetNextStatForAutoAssign();
                assignPointsViews[statToInvest].AddPoints(1);
            }

            for (var i = 0; i < types.Length; i++)
            {
                assignPointsViews[i].FinalizeAssignment();
            }
        }

        /// <summary>
        /// A type not found in types falls back to index 0, the Health view.
        /// </summary>
        public int GetValueForType(EActorStatType type)
        {
            var index = 0;
            for (var i = 0; i < types.Length; i++)
            {
                if (types[i] == type)
                {
                    index = i;
                    break;
                }
            }

            return assignPointsViews[index].CurrentAmount;
        }

        /// <summary>
        /// Marks the widget dirty and recounts unspent points before notifying the owner, so the
        /// owner reads fresh values.
        /// </summary>
        private void OnSpentPointChanged()
        {
            _hasChanged = true;
            RefreshData();

            _onSpentPointsChanged();
        }

        public void RefreshData()
        {
            _unspentPoints = CalculateUnspentPointsLocally();
            for (var i = 0; i < types.Length; i++)
            {
                var assignPointsView = assignPointsViews[i];
                assignPointsView.UpdateData(assignPointsView.CurrentAmount, _unspentPoints);
            }
        }

        /// <summary>
        /// Goes through OnSpentPointChanged, so a reset counts as a change and enables saving.
        /// </summary>
        public void ResetAll()
        {
            for (var i = 0; i < assignPointsViews.Count; i++)
            {
                assignPointsViews[i].UnassignAll();
            }

            OnSpentPointChanged();
        }

        /// <summary>
        /// Not clamped: the result is negative if the views hold more than _maxPoints.
        /// </summary>
        private int CalculateUnspentPointsLocally()
        {
            var localizedMaxPoints = _maxPoints;
            for (var i = 0; i < assignPointsViews.Count; i++)
            {
                localizedMaxPoints -= assignPointsViews[i].CurrentAmount;
            }

            return localizedMaxPoints;
        }

        public int CalculateSpentPoints()
        {
            var spent = 0;
            for (var i = 0; i < assignPointsViews.Count; i++)
            {
                spent += assignPointsViews[i].CurrentAmount;
            }

            return spent;
        }

        /// <summary>
        /// Sends absolute per-stat amounts, not deltas, together with the fee for the points
        /// removed from saved values.
        /// </summary>
        public void SendServerRequest()
        {
            _sendProtoNetMessageSignal.Dispatch(HeroAssignUpgradePointsServerCommand.CreateRequest(
                _actor.ServerID,
                GetValueForType(EActorStatType.Health),
                GetValueForType(EActorStatType.Attack),
                GetValueForType(EActorStatType.Defense),
                GetValueForType(EActorStatType.Initiative),
                _fusionsBalancingModel.GetSkillPointReassignCost(CalculateNumberOfRemovedPoints())
            ));
        }

        /// <summary>
        /// Writes the edited amounts into the local actor model. After this, GetDifference compares
        /// against the new values, so the removed count and the fee drop to zero.
        /// </summary>
        public void UpdateActorStats()
        {
            var health = GetValueForType(EActorStatType.Health);
            var attack = GetValueForType(EActorStatType.Attack);
            var defense = GetValueForType(EActorStatType.Defense);
            var initiative = GetValueForType(EActorStatType.Initiative);

            _actor.SetUpgradePoints(EActorStatType.Health, health);
            _actor.SetUpgradePoints(EActorStatType.Attack, attack);
            _actor.SetUpgradePoints(EActorStatType.Defense, defense);
            _actor.SetUpgradePoints(EActorStatType.Initiative, initiative);
        }

        public int GetSkillPointReassignCost()
        {
            return _fusionsBalancingModel.GetSkillPointReassignCost(CalculateNumberOfRemovedPoints());
        }

        /// <summary>
        /// Only decreases from the saved amounts count; added points are free. Example: saved
        /// {5,3,2,0}, now {2,3,4,1} gives 3 removed.
        /// </summary>
        public int CalculateNumberOfRemovedPoints()
        {
            return GetDifference(EActorStatType.Health)
                   + GetDifference(EActorStatType.Attack)
                   + GetDifference(EActorStatType.Defense)
                   + GetDifference(EActorStatType.Initiative)
                ;
        }

        private int GetDifference(EActorStatType type)
        {
            var previousPossibleAmount = _actor.GetUpgradePoints(type);
            var value = GetValueForType(type);
            if(value < previousPossibleAmount)
            {
                return previousPossibleAmount - value;
            }

            return 0;
        }
    }
}
