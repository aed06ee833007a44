/*
 * Keeps one list of completed part names: Initialize seeds it, IsPartCompleted reads it and
 * ReportPartCompleted extends it, so a part reported once is not sent to the server again.
 * Initialize must run before Update does anything, because Update returns while no PartsManager
 * exists. Parts finished by the PartsManager arrive through its PartCompleted event. Skipped parts
 * are reported by Update directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Runs the tutorial. Initialize builds the parts from the configuration and marks the parts the
    /// player has already done; while the tutorial is enabled and no part runs, each frame skips
    /// the parts whose skip condition holds and starts the first part (by priority) that can start.
    /// Every completed or skipped part is reported to the server as tutorial progress.
    /// </summary>
    public class TutorialManager : PersistentGenericSingleton<TutorialManager>
    {
        private readonly List<string> completedParts = new List<string>();

        private PartsManager partsManager;

        private TutorialHand hand;

        public bool IsEnabled { get; set; }

        /// <summary>
        /// Looked up lazily: an existing TutorialHand in the scene is reused, otherwise one is
        /// created on a new game object and hidden at once.
        /// </summary>
        private ITutorialHand Hand
        {
            get
            {
                if (hand == null)
                {
                    hand = (TutorialHand)FindObjectOfType(typeof(TutorialHand));
                    if (hand == null)
                    {
                        hand = new GameObject("TutorialHand").AddComponent<TutorialHand>();
                        hand.Hide();
                    }
                }

                return hand;
            }
        }

        public void Initialize(IEnumerable<TutorialPartConfig> partsConfig, IEnumerable<string> completedPartNames)
        {
            // Clearing first makes a repeated Initialize replace the completed names rather than
            // add to them.
            completedParts.Clear();
            completedParts.AddRange(completedPartNames);

            var parts = new List<Part>();
            foreach (TutorialPartConfig partConfig in partsConfig)
            {
                var part = new Part(partConfig.Steps.Select(CreateStep), partConfig)
                {
                    StartCondition = Condition.CreateCondition(partConfig.StartCondition),
                    SkipCondition = Condition.CreateCondition(partConfig.SkipCondition)
                };

                // Parts already in the completed list are marked complete before the PartsManager
                // is built from them.
                if (IsPartCompleted(part.Name))
                {
                    part.Complete();
                }

                parts.Add(part);
            }

            partsManager = new PartsManager(parts);
            partsManager.PartCompleted += PartsManager_PartCompleted;
        }

        public bool IsPartCompleted(string partName)
        {
            return completedParts.Contains(partName);
        }

        private void Update()
        {
            // Nothing happens until the tutorial is enabled and initialized and no part is
            // running.
            if (!IsEnabled || partsManager == null || !partsManager.IsTutorialIdle)
            {
                return;
            }

            // At most one part changes per frame: a skip takes precedence and returns, so starting
            // a part waits for a later frame.
            Part partToSkip = partsManager.GetPartToSkip();
            if (partToSkip != null)
            {
                partsManager.SkipPart(partToSkip);
                ReportPartCompleted(partToSkip.Name);
                return;
            }

            Part partToStart = partsManager.GetPartToStart();
            if (partToStart != null)
            {
                partsManager.StartPart(partToStart);
            }
        }

        private Step CreateStep(TutorialStepConfig stepConfig)
        {
            // A step whose message key is null or empty gets no Message.
            return new Step
            {
                Message = string.IsNullOrEmpty(stepConfig.Message.MessageKey) ? null : new Message(stepConfig.Message),
                WaitUserAction = CreateWaitUserAction(stepConfig.WaitUserAction)
            };
        }

        /// <summary>
        /// A step whose wait is not known here waits for nothing and finishes at once.
        /// </summary>
        private WaitUserAction CreateWaitUserAction(TutorialWaitUserAction waitConfig)
        {
            switch (waitConfig.Name)
            {
                case TutorialWaitUserActionName.ResurrectBattleSoldier:
                    // The manager itself is the context behaviour that runs the wait's coroutines.
                    return new WaitBattleSoldierResurrection(this, Hand);
                default:
                    Logger.LogWarning(string.Format("Tutorial wait user action {0} is not supported.", waitConfig.Name), LogTag.TUTORIAL);
                    return null;
            }
        }

        private void PartsManager_PartCompleted(string partName)
        {
            ReportPartCompleted(partName);
        }

        private void ReportPartCompleted(string partName)
        {
            // A name already listed is neither logged nor sent again, and this also covers parts
            // passed in as completed to Initialize.
            if (completedParts.Contains(partName))
            {
                return;
            }

            // The name is recorded before the request succeeds, and a failed request is only
            // logged as a warning, so it is not retried here.
            completedParts.Add(partName);
            Logger.Log(string.Format("Tutorial part {0} is completed.", partName), LogTag.TUTORIAL);

            IAsyncOperation<EventArgs> operation = GameContext.Game.ComponentContainer.GetComponent<IPlayerComponent>().UpdateTutorialProgress(partName);
            operation.Failed += args => Logger.LogWarning(string.Format("Tutorial progress {0} is not saved.", partName), LogTag.TUTORIAL);
            operation.Send();
        }
    }
}
