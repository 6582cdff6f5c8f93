/*
 * Runs a loaded step program on a worker thread. Each pass checks every enabled step's condition
 * list and runs its true or false action list only when the result differs from the state stored
 * for that step, raising RunActionListEvent each time. LoadProgram must come before Start, Pause
 * or Reset, since they index stepList and the per-step lists it builds. Pause runs the pause
 * actions of enabled pausable steps and skips those steps until Resume. Reset and UnloadProgram
 * put the saved enable flags back.
 */
using System;
using System.Collections.Generic;
using ProAction;
using System.Threading;

namespace JalroRen {
    public class MITEZAKernel {
        private bool running = false;
		private Thread mitezaThread;
		private List<StepEntity> stepList;
        /// <summary>
        /// Holds the enabled flags captured by LoadProgram, indexed in step with stepList, so the
        /// program must keep its length while loaded.
        /// </summary>
        private List<bool> originalEnableState;
        /// <summary>
        /// Holds the last result acted on for each step; IndeterminateState matches neither result,
        /// so the next evaluation fires whichever list applies.
        /// </summary>
        private List<StepState> currentConditionState;
        private bool paused = false;
        private ConditionEngine conditionEngine;
        private ActionEngine actionEngine;

        public delegate void RunActionListEventHandler(object sender, RunActionListEventArgs e);
        public event RunActionListEventHandler RunActionListEvent;

		public bool IsRunning {
            get { return running; }
		}

        public List<StepEntity> GetStepProgram() {
            return stepList;
        }

        public IAction GetActionInterface() {
            return actionEngine;
        }

		public void Start() {
			// Set before the thread starts, so a Stop that comes before the thread runs still
			// ends it.
			running = true;
			mitezaThread = new Thread(new ThreadStart(RunThread));
			mitezaThread.Start();
		}

		public void Stop() {
			running = false;
			// No thread to wait for when Start was never called or Stop already ran.
			if (mitezaThread != null)
				mitezaThread.Join();
            mitezaThread = null;
        }

        private void RunThread()
        {
			while (running) {
                ProcessSteps();
				Thread.Sleep(1);
			}
		}

        public void LoadProgram(List<StepEntity> stepList) {
            this.stepList = stepList;
            conditionEngine = new ConditionEngine(stepList);
            actionEngine = new ActionEngine(ref stepList);
            SaveOriginalEnableState();
            InitializeConditionState();
        }

        public void UnloadProgram() {
            Stop();
            RestoreOriginalEnableState(true);
            currentConditionState.Clear();
            currentConditionState = null;
        }

        private void SaveOriginalEnableState() {
            originalEnableState = new List<bool>();
            foreach (StepEntity se in stepList) {
                originalEnableState.Add(se.Enabled);
            }
        }

        /// <summary>
        /// With true every step's flag is restored; with false, as Reset passes, only pausable
        /// steps are restored.
        /// </summary>
        private void RestoreOriginalEnableState(bool resetPausableSteps) {
            for (int i = 0; i < stepList.Count; i++) {
                if (resetPausableSteps || stepList[i].Pausable) {
                    stepList[i].Enabled = originalEnableState[i];
                }
            }
        }

        private void InitializeConditionState() {
            currentConditionState = new List<StepState>(stepList.Count);
            for (int i = 0; i < stepList.Count; i++) {
                currentConditionState.Add(StepState.IndeterminateState);
            }
        }

        /// <summary>
        /// Pausable steps become indeterminate so that, after Resume, their first evaluation runs
        /// the true or false list even if the result has not changed.
        /// </summary>
        private void ResetConditionStateForPause() {
            for (int i = 0; i < stepList.Count; i++) {
                if (stepList[i].Pausable) {
                    currentConditionState[i] = StepState.IndeterminateState;
                }
            }
        }

        public void Pause() {
            paused = true;
            RunPauseActions();
            ResetConditionStateForPause();
        }

        public void Resume() {
            paused = false;
        }

        /// <summary>
        /// Every step is marked indeterminate, so each enabled step runs the list for its current
        /// result on the next pass.
        /// </summary>
        public void Reset() {
            RestoreOriginalEnableState(false);
            InitializeConditionState();
        }

        private void ProcessSteps() {
            int stepNumber = 0;
            bool conditionResult;

            foreach (StepEntity s in stepList) {
                if (s.Enabled) {
                    if (!(paused && s.Pausable)) {
                        conditionResult = conditionEngine.EvaluateConditionsList(s.ConditionList);
                        EvaluateActionsToRun(stepNumber, conditionResult);
                    }
                }
                stepNumber++;
            }
        }

        /// <summary>
        /// The action list runs only when the result changes. For example, from IndeterminateState
        /// a true result runs the true list and stores TrueState; further true results do nothing
        /// until a false result runs the false list.
        /// </summary>
        private void EvaluateActionsToRun(int stepNumber, bool conditionResult) {
            if ((conditionResult && currentConditionState[stepNumber] != StepState.TrueState) ||
                (!conditionResult && currentConditionState[stepNumber] != StepState.FalseState)) {

                // The state is stored before the actions run so that ResetStateOnActivate, called
                // after them, can overwrite it when a list activates this same step.
                currentConditionState[stepNumber] = conditionResult ? StepState.TrueState : StepState.FalseState;

                if (conditionResult) {
                    // Event step numbers are 1-based, so list index 0 is reported as step 1.
                    OnRunActionList(new RunActionListEventArgs(stepNumber + 1, "True"));
                    actionEngine.RunActionList(stepList[stepNumber].TrueActionList);
                    ResetStateOnActivate(stepList[stepNumber].TrueActionList);
                }
                else {
                    OnRunActionList(new RunActionListEventArgs(stepNumber + 1, "False"));
                    actionEngine.RunActionList(stepList[stepNumber].FalseActionList);
                    ResetStateOnActivate(stepList[stepNumber].FalseActionList);
                }
            }
        }

        protected virtual void OnRunActionList(RunActionListEventArgs e) {
            if (RunActionListEvent != null) RunActionListEvent(this, e);
        }

        /// <summary>
        /// ActivateStepActionEntity step numbers are 1-based, and the targeted step is made
        /// indeterminate so it fires on its next evaluation. Only that exact type matches, not
        /// derived types.
        /// </summary>
        private void ResetStateOnActivate(List<EntityBase> actionList) {
            foreach (EntityBase eb in actionList) {
                if (eb.GetType() == typeof(ActivateStepActionEntity)) {
                    ActivateStepActionEntity asa = (ActivateStepActionEntity)eb;
                    if (asa.StepNumber <= currentConditionState.Count) {
                        currentConditionState[asa.StepNumber - 1] = StepState.IndeterminateState;
                    }
                }
            }
        }

        private void RunPauseActions() {
            int stepNumber = 0;
            foreach (StepEntity s in stepList) {
                if (s.Enabled && s.Pausable) {
                    actionEngine.RunActionList(stepList[stepNumber].PauseActionList);
                    ResetStateOnActivate(stepList[stepNumber].PauseActionList);
                    OnRunActionList(new RunActionListEventArgs(stepNumber + 1, "Pause"));
                }
                stepNumber++;
            }
        }
    }
}
