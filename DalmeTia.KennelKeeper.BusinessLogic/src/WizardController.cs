/*
 * Drives nested, multi-step wizards. Wizards sit on a stack whose top is the active one. A
 * ParentWizard holds ordered Children and follows an ActiveChild chain down to a leaf, and each
 * leaf keeps a stack of steps whose top is the current step. Button calls, and events raised by
 * the current step, push or pop steps, advance across sibling wizards, push nested wizards or swap
 * in replacements; after each change, UpdateActiveStep rewires step events and raises Changed.
 * Showing or nesting a wizard begins an entity version through DataController.EntityController,
 * finishing commits it, and cancelling rolls the current one back.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class WizardController : IWizardController, IChangeNotification
    {
        /// <summary>
        /// A wizard pushed from a NewWizard result sits above the wizard that launched it, and
        /// FinishWizard reports back to that lower wizard.
        /// </summary>
        private BindableStack<IWizard> _wizards;
        /// <summary>
        /// The step whose events are currently subscribed; it is kept so UpdateActiveStep can
        /// detach from it even after it has been popped.
        /// </summary>
        private IWizardStep _activeStep;
        private event EventHandler<EventArgs> _bindingChanged;
        private event EventHandler<ShowMessageEventArgs> _showMessage;

        public event EventHandler<EventArgs> Changed
        {
            add { _bindingChanged += value; }
            remove { _bindingChanged -= value; }
        }

        public event EventHandler<ShowMessageEventArgs> ShowMessage
        {
            add { _showMessage += value; }
            remove { _showMessage -= value; }
        }

        /// <summary>
        /// The stack comes from the caller, so anything else holding it sees the same pushes and
        /// pops.
        /// </summary>
        public WizardController(BindableStack<IWizard> wizards)
        {
            _wizards = wizards;
        }

        public BindableStack<IWizard> Wizards
        {
            get { return _wizards; }
        }

        /// <summary>
        /// When no EntityController is set, the wizard runs without opening a data version.
        /// </summary>
        public void ShowWizard(ConstructWizard constructWizard)
        {
            if (DataController.EntityController != null)
            {
                DataController.EntityController.BeginNewVersion();

                ShowWizardInternal(constructWizard);
            }
            else
            {
                ShowWizardInternal(constructWizard);
            }
        }

        /// <summary>
        /// The wizard is pushed first so that ActiveWizard and UpdateActiveStep see it, and default
        /// children are set before GetActiveLeaf so the ActiveChild chain reaches a leaf instead of
        /// null.
        /// </summary>
        private void ShowWizardInternal(ConstructWizard constructWizard)
        {
            IWizard wizard = constructWizard();
            _wizards.Push(wizard);

            SetDefaultActiveChild(wizard);

            ILeafWizard leafWizard = GetActiveLeaf(wizard);
            leafWizard.Steps.Push(leafWizard.GetFirstStep());

            UpdateActiveStep();
        }

        /// <summary>
        /// Pops and disposes the current step. Only when that leaves the leaf empty does control
        /// move to the previous sibling wizard, whose kept steps make Previous land on the step
        /// last shown there.
        /// </summary>
        public void PreviousClicked()
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);
            PopWizardStep(leafWizard);

            if (leafWizard.Steps.Count == 0)
            {
                // Go to previous wizard.
                if (ActiveWizard is LeafWizard)
                {
                    throw new InvalidOperationException("Cannot click previous on first step.");
                }

                // Example: in a parent [A, B] with B on its only step, popping that step empties
                // B, so A becomes active again and its top step is shown.
                switch (ActivatePreviousWizard((ParentWizard)ActiveWizard))
                {
                    case ActivatePreviousWizardResult.PreviousWizardActivated:
                        break;
                    case ActivatePreviousWizardResult.GoToPreviousWizard:
                        // We are already on the first wizard, so Previous cannot be clicked.
                        throw new InvalidOperationException("Cannot click previous on first step.");
                }
            }

            UpdateActiveStep();
        }

        /// <summary>
        /// The active leaf decides what Next means; each outcome below reshapes the stacks, and
        /// UpdateActiveStep at the end attaches to whatever step is then current.
        /// </summary>
        public void NextClicked()
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

            switch (leafWizard.NextClicked())
            {
                // A standalone leaf finishes outright. Inside a parent, the next sibling starts,
                // and the whole wizard finishes only after the last one.
                case NextClickedResult.WizardCompleted:
                    if (ActiveWizard is LeafWizard)
                    {
                        FinishWizard();
                    }
                    else
                    {
                        switch (ActivateNextWizard((ParentWizard)ActiveWizard))
                        {
                            case ActivateNextWizardResult.NextWizardActivated:
                                break;
                            case ActivateNextWizardResult.WizardCompleted:
                                FinishWizard();
                                break;
                        }
                    }
                    break;

                case NextClickedResult.NextStep:
                    leafWizard.Steps.Push(leafWizard.GetNextStep());
                    break;

                case NextClickedResult.NewWizard:
                    // A nested data version is opened before the new wizard is pushed, so
                    // cancelling the new wizard rolls back only that version.
                    DataController.EntityController.BeginNewVersion();

                    _wizards.Push(leafWizard.GetNewWizard());

                    SetDefaultActiveChild(ActiveWizard);

                    ILeafWizard newLeafWizard = GetActiveLeaf(ActiveWizard);
                    newLeafWizard.Steps.Push(newLeafWizard.GetFirstStep());
                    break;

                case NextClickedResult.ReplacementWizard:
                    // The whole top wizard on the stack is popped and disposed, not only this
                    // leaf; the replacement starts at its first step without a new data version.
                    PopWizard();
                    _wizards.Push(leafWizard.GetReplacementWizard());

                    SetDefaultActiveChild(ActiveWizard);

                    ILeafWizard replacementLeafWizard = GetActiveLeaf(ActiveWizard);
                    replacementLeafWizard.Steps.Push(replacementLeafWizard.GetFirstStep());
                    break;

                case NextClickedResult.GoToFirstStep:
                    // Every step is disposed before the first step is recreated, so the leaf
                    // restarts from a fresh step object.
                    while (leafWizard.Steps.Count > 0)
                    {
                        PopWizardStep(leafWizard);
                    }
                    leafWizard.Steps.Push(leafWizard.GetFirstStep());
                    break;
            }

            UpdateActiveStep();
        }

        /// <summary>
        /// Next is allowed when the current step is valid and either the leaf has another step or,
        /// inside a parent, some wizard on the active path is not yet its parent's last child.
        /// </summary>
        public bool AllowNextOnActiveWizard()
        {
            if (_activeStep.IsValid.Value == false)
            {
                return false;
            }

            IWizard wizard = ActiveWizard;

            ILeafWizard leafWizard = GetActiveLeaf(wizard);
            if (leafWizard.HasNextStep)
            {
                // There are additional steps to this wizard.
                return true;
            }

            // A standalone leaf with no next step can only be finished, not advanced.
            if (wizard is LeafWizard)
            {
                return false;
            }

            // If this is not last wizard then NEXT is allowed
            return !IsLastWizard(wizard);
        }

        /// <summary>
        /// Unlike Next, this checks the validity of the whole active wizard tree, including
        /// children not yet visited.
        /// </summary>
        public bool CanActiveWizardBeFinished()
        {
            return CanWizardBeFinished(ActiveWizard);
        }

        /// <summary>
        /// A null confirmation message skips the prompt and cancels at once. Otherwise the prompt
        /// is raised only when the current version has changes and the caller did not suppress it;
        /// a ShowMessage handler answers by setting DialogResult, and an answer of No keeps the
        /// wizard open.
        /// </summary>
        public void CancelClicked(bool suppressConfirmation)
        {
            IWizard wizard = ActiveWizard;

            ShowMessageEventArgs e = wizard.CreateCancelConfirmationMessage();
            if (e != null)
            {
                wizard.CancelInitiated();

                if (suppressConfirmation == false && DataController.EntityController.CurrentVersionHasChanges)
                {
                    Utility.FireEvent(_showMessage, this, e);

                    if (e.DialogResult == DialogResult.No)
                    {
                        wizard.CancelRejected();
                        return;
                    }
                }
            }

            // Only the top wizard is popped, so a nested wizard hands control back to the one
            // beneath it with that wizard's steps untouched; the rollback then discards the
            // version the cancelled wizard worked in.
            wizard.Cancelled();

            PopWizard();

            UpdateActiveStep();

            DataController.EntityController.RollBackCurrentVersion();
        }

        public void FinishClicked()
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

            // Any result other than the two handled here leaves the stacks unchanged and skips
            // UpdateActiveStep.
            switch (leafWizard.FinishClicked())
            {
                case FinishClickedResult.WizardCompleted:
                    FinishWizard();
                    break;

                case FinishClickedResult.ReplacementWizard:
                    PopWizard();

                    _wizards.Push(leafWizard.GetReplacementWizard());

                    SetDefaultActiveChild(ActiveWizard);

                    ILeafWizard replacementLeafWizard = GetActiveLeaf(ActiveWizard);
                    replacementLeafWizard.Steps.Push(replacementLeafWizard.GetFirstStep());

                    UpdateActiveStep();
                    break;
            }
        }

        private void FinishWizard()
        {
            // The completed wizard is popped but not disposed until the wizard beneath it has run
            // OnNewWizardCompleted, so the wizard is still intact when it is passed there.
            IWizard completedWizard = Wizards.Pop();

            bool continueDataTransaction = true;

            completedWizard.Finished();

            // A wizard beneath means the completed one was pushed over it, and that wizard's
            // active leaf decides how its own flow continues.
            if (ActiveWizard != null)
            {
                ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

                switch (leafWizard.OnNewWizardCompleted(completedWizard))
                {
                    // The outer flow is complete as well, so it is popped and the current version
                    // committed here, in addition to the conditional commit after disposal below.
                    case NewWizardCompletedResult.WizardCompleted:
                        if (ActiveWizard is LeafWizard)
                        {
                            PopWizard();
                            DataController.EntityController.CommitCurrentVersion();
                        }
                        else
                        {
                            switch (ActivateNextWizard((ParentWizard)ActiveWizard))
                            {
                                case ActivateNextWizardResult.NextWizardActivated:
                                    break;
                                case ActivateNextWizardResult.WizardCompleted:
                                    PopWizard();
                                    DataController.EntityController.CommitCurrentVersion();
                                    break;
                            }
                        }
                        break;

                    case NewWizardCompletedResult.NextStep:
                        leafWizard.Steps.Push(leafWizard.GetNextStep());
                        break;

                    case NewWizardCompletedResult.GoToFirstStep:
                        ClearAllSteps(leafWizard);
                        leafWizard.Steps.Push(leafWizard.GetFirstStep());
                        break;

                    // The outer wizard is swapped out, and the final commit is skipped so the
                    // replacement continues in the open version.
                    case NewWizardCompletedResult.ReplacementWizard:
                        PopWizard();
                        _wizards.Push(leafWizard.GetReplacementWizard());

                        SetDefaultActiveChild(ActiveWizard);

                        ILeafWizard replacementLeafWizard = GetActiveLeaf(ActiveWizard);
                        replacementLeafWizard.Steps.Push(replacementLeafWizard.GetFirstStep());

                        continueDataTransaction = false;
                        break;
                }
            }

            DisposeWizard(completedWizard);
            
            // Reached after every branch except a replacement, and also when no wizard remains;
            // the commit happens only while CurrentVersion is above zero.
            if (continueDataTransaction && DataController.EntityController.CurrentVersion > 0)
            {
                DataController.EntityController.CommitCurrentVersion();
            }

            UpdateActiveStep();
        }

        /// <summary>
        /// A parent can be finished only when it and every child, visited or not, report IsValid
        /// true; a leaf checks only itself.
        /// </summary>
        private bool CanWizardBeFinished(IWizard wizard)
        {
            if (wizard.IsValid.Value == false)
            {
                return false;
            }

            ParentWizard parentWizard = wizard as ParentWizard;
            if (parentWizard != null)
            {
                foreach (Wizard childWizard in parentWizard.Children)
                {
                    if (CanWizardBeFinished(childWizard) == false)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// WizardCompleted means the active child was already the last child at this level.
        /// </summary>
        private enum ActivateNextWizardResult
        {
            WizardCompleted,
            NextWizardActivated,
        }

        /// <summary>
        /// Advances depth-first: the deepest parent on the active path tries first, and a parent
        /// moves to its next child only when its active child is exhausted. Example: for P[A, Q[B,
        /// C]] active at B, Next moves Q to C; a later Next finds C last in Q and Q last in P,
        /// giving WizardCompleted. The new sibling gets default children and a first step, while
        /// earlier siblings keep their steps.
        /// </summary>
        private ActivateNextWizardResult ActivateNextWizard(ParentWizard wizard)
        {
            if (wizard.ActiveChild is LeafWizard)
            {
                if (wizard.ActiveChild == wizard.Children[wizard.Children.Count - 1])
                {
                    return ActivateNextWizardResult.WizardCompleted;
                }
                else
                {
                    wizard.ActiveChild = wizard.Children[wizard.Children.IndexOf(wizard.ActiveChild) + 1];

                    SetDefaultActiveChild(wizard.ActiveChild);

                    ILeafWizard leafWizard = GetActiveLeaf(wizard.ActiveChild);
                    leafWizard.Steps.Push(leafWizard.GetFirstStep());

                    return ActivateNextWizardResult.NextWizardActivated;
                }
            }
            else
            {
                if (ActivateNextWizard((ParentWizard)wizard.ActiveChild) == ActivateNextWizardResult.NextWizardActivated)
                {
                    return ActivateNextWizardResult.NextWizardActivated;
                }

                if (wizard.ActiveChild == wizard.Children[wizard.Children.Count - 1])
                {
                    return ActivateNextWizardResult.WizardCompleted;
                }
                else
                {
                    wizard.ActiveChild = wizard.Children[wizard.Children.IndexOf(wizard.ActiveChild) + 1];

                    SetDefaultActiveChild(wizard.ActiveChild);

                    ILeafWizard leafWizard = GetActiveLeaf(wizard.ActiveChild);
                    leafWizard.Steps.Push(leafWizard.GetFirstStep());

                    return ActivateNextWizardResult.NextWizardActivated;
                }
            }
        }

        private enum ActivatePreviousWizardResult
        {
            GoToPreviousWizard,
            PreviousWizardActivated,
        }

        /// <summary>
        /// Mirror of ActivateNextWizard, moving to the previous sibling. A sibling's ActiveChild
        /// chain survives from the earlier visit, so a parent re-entered from behind resumes at the
        /// child it last showed. A null leaf means the chain was never set, and then default
        /// children are chosen; a first step is pushed only when the leaf has none.
        /// </summary>
        private ActivatePreviousWizardResult ActivatePreviousWizard(ParentWizard wizard)
        {
            if (wizard.ActiveChild is LeafWizard)
            {
                if (wizard.ActiveChild == wizard.Children[0])
                {
                    // The active child is this parent's first child, so the caller must step back
                    // at a higher level.
                    return ActivatePreviousWizardResult.GoToPreviousWizard;
                }
                else
                {
                    wizard.ActiveChild = wizard.Children[wizard.Children.IndexOf(wizard.ActiveChild) - 1];

                    ILeafWizard leafWizard = GetActiveLeaf(wizard.ActiveChild);

                    if (leafWizard == null)
                    {
                        SetDefaultActiveChild(wizard.ActiveChild);

                        leafWizard = GetActiveLeaf(wizard.ActiveChild);
                    }
                    if (leafWizard.Steps.Count == 0)
                    {
                        leafWizard.Steps.Push(leafWizard.GetFirstStep());
                    }

                    return ActivatePreviousWizardResult.PreviousWizardActivated;
                }
            }
            else
            {
                if (ActivatePreviousWizard((ParentWizard)wizard.ActiveChild) == ActivatePreviousWizardResult.PreviousWizardActivated)
                {
                    return ActivatePreviousWizardResult.PreviousWizardActivated;
                }

                if (wizard.ActiveChild == wizard.Children[0])
                {
                    return ActivatePreviousWizardResult.GoToPreviousWizard;
                }
                else
                {
                    wizard.ActiveChild = wizard.Children[wizard.Children.IndexOf(wizard.ActiveChild) - 1];

                    ILeafWizard leafWizard = GetActiveLeaf(wizard.ActiveChild);

                    if (leafWizard == null)
                    {
                        SetDefaultActiveChild(wizard.ActiveChild);

                        leafWizard = GetActiveLeaf(wizard.ActiveChild);
                    }
                    if (leafWizard.Steps.Count == 0)
                    {
                        leafWizard.Steps.Push(leafWizard.GetFirstStep());
                    }

                    return ActivatePreviousWizardResult.PreviousWizardActivated;
                }
            }
        }

        /// <summary>
        /// Sets each parent's ActiveChild to its first child all the way down, so GetActiveLeaf
        /// then reaches the first leaf; a leaf argument is left as it is.
        /// </summary>
        private static void SetDefaultActiveChild(IWizard wizard)
        {
            ParentWizard parentWizard = wizard as ParentWizard;
            if (parentWizard != null)
            {
                if (parentWizard.Children.Count == 0)
                {
                    throw new ArgumentException("ParentWizard must have at least one child wizard.", "wizard");
                }

                parentWizard.ActiveChild = parentWizard.Children[0];

                SetDefaultActiveChild(parentWizard.ActiveChild);
            }
        }

        /// <summary>
        /// Relays active-step validity changes: observers subscribe once through
        /// ActiveStepIsValidChanged, and UpdateActiveStep moves the underlying subscription from
        /// step to step.
        /// </summary>
        private class StepIsValidChanged : IChangeNotification
        {
            private event EventHandler<EventArgs> _changed;

            public event EventHandler<EventArgs> Changed
            {
                add { _changed += value; }
                remove { _changed -= value; }
            }

            /// <summary>
            /// Raises Changed with this relay as the sender.
            /// </summary>
            internal void OnChanged(EventArgs e)
            {
                Utility.FireEvent(_changed, this);
            }
        }

        /// <summary>
        /// Top of the wizard stack, or null once every wizard has been popped.
        /// </summary>
        public IWizard ActiveWizard
        {
            get
            {
                if (_wizards.Count > 0)
                {
                    return _wizards.Peek();
                }

                return null;
            }
        }

        /// <summary>
        /// The current step of the active leaf, or null when no wizard is open.
        /// </summary>
        public IWizardStep ActiveStep
        {
            get
            {
                if (_wizards.Count > 0)
                {
                    ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

                    return leafWizard.ActiveStep;
                }

                return null;
            }
        }

        public ILeafWizard ActiveLeaf
        {
            // Null when the stack is empty, because GetActiveLeaf returns null for a null wizard.
            get { return GetActiveLeaf(ActiveWizard); }
        }


        public IChangeNotification ActiveStepIsValidChanged
        {
            get { return _activeStepIsValidChanged; }
        }
        /// <summary>
        /// Created together with the controller, so ActiveStepIsValidChanged never returns null.
        /// </summary>
        private StepIsValidChanged _activeStepIsValidChanged = new StepIsValidChanged();


        public bool OnFirstStep()
        {
            return OnFirstStep(ActiveWizard);
        }

        /// <summary>
        /// True only when every parent on the active path has its first child active and the leaf
        /// holds exactly one step. Example: for P[A, B] with A active, two steps give false and one
        /// step gives true.
        /// </summary>
        private bool OnFirstStep(IWizard wizard)
        {
            if (wizard == null)
            {
                return false;
            }

            IParentWizard parentWizard = wizard as IParentWizard;
            if (parentWizard != null)
            {
                if (parentWizard.ActiveChild != parentWizard.Children[0])
                {
                    return false;
                }

                return OnFirstStep(parentWizard.ActiveChild);
            }
            else
            {
                ILeafWizard leafWizard = (ILeafWizard)wizard;

                return (leafWizard.Steps.Count == 1);
            }
        }

        /// <summary>
        /// Follows ActiveChild links down to a leaf. It returns null when the wizard, or any
        /// ActiveChild on the way, is null, and the cast throws when a wizard that is not a parent
        /// does not implement ILeafWizard.
        /// </summary>
        private static ILeafWizard GetActiveLeaf(IWizard wizard)
        {
            if (wizard == null)
            {
                return null;
            }

            IParentWizard parentWizard = wizard as IParentWizard;
            if (parentWizard != null)
            {
                return GetActiveLeaf(parentWizard.ActiveChild);
            }
            else
            {
                return (ILeafWizard)wizard;
            }
        }

        /// <summary>
        /// The target must be the top wizard itself or a wizard inside its tree; a wizard lower on
        /// the stack is rejected, and so is one the search does not find.
        /// </summary>
        public void JumpToWizard(IWizard wizard)
        {
            if (_wizards.Contains(wizard) && wizard != ActiveWizard)
            {
                throw new InvalidOperationException("Attempted to jump to a wizard that is not active.");
            }

            if (FindAndJumpToWizard(ActiveWizard, wizard) == false)
            {
                throw new InvalidOperationException("Attempted to jump to a wizard that is not active.");
            }

            UpdateActiveStep();
        }

        /// <summary>
        /// Searches children from last to first. Leaves passed over before the match lie after the
        /// target, so their steps are cleared; the target is trimmed to its first step and parents
        /// on the path point ActiveChild at it, while wizards before the target keep their steps.
        /// Example: for P[A, B, C] and a jump to B, C is cleared, B keeps only its first step,
        /// P.ActiveChild becomes B and A is untouched.
        /// </summary>
        private bool FindAndJumpToWizard(IWizard wizardToSearch, IWizard wizardToFind)
        {
            ILeafWizard leafWizardToSearch = wizardToSearch as ILeafWizard;

            if (wizardToSearch == wizardToFind)
            {
                // A leaf that had no steps stays empty after trimming, so the first-step pushes
                // below are needed.
                ClearAllStepsExceptFirst(wizardToFind);

                if (leafWizardToSearch == null)
                {
                    IParentWizard parentWizardToFind = (IParentWizard)wizardToFind;

                    // Reset flow to first step in first leaf
                    SetDefaultActiveChild(parentWizardToFind);

                    ILeafWizard leafWizardToFind = GetActiveLeaf(parentWizardToFind);

                    if (leafWizardToFind.Steps.Count == 0)
                    {
                        leafWizardToFind.Steps.Push(leafWizardToFind.GetFirstStep());
                    }
                }
                else
                {
                    if (leafWizardToSearch.Steps.Count == 0)
                    {
                        leafWizardToSearch.Steps.Push(leafWizardToSearch.GetFirstStep());
                    }
                }

                return true;
            }

            if (leafWizardToSearch != null)
            {
                ClearAllSteps(leafWizardToSearch);

                return false;
            }

            IParentWizard parentWizardToSearch = (IParentWizard)wizardToSearch;

            for (int i = parentWizardToSearch.Children.Count - 1; i >= 0; i--)
            {
                IWizard childWizard = parentWizardToSearch.Children[i];

                if (FindAndJumpToWizard(childWizard, wizardToFind) == true)
                {
                    parentWizardToSearch.ActiveChild = childWizard;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Dispatches by concrete type to the parent or leaf overload.
        /// </summary>
        private static void ClearAllSteps(IWizard wizard)
        {
            ParentWizard parentWizard = wizard as ParentWizard;
            if (parentWizard != null)
            {
                ClearAllSteps(parentWizard);
            }
            else
            {
                ClearAllSteps((LeafWizard)wizard);
            }
        }

        /// <summary>
        /// Clears the steps of every leaf under the parent; ActiveChild links are left as they are.
        /// </summary>
        private static void ClearAllSteps(IParentWizard wizard)
        {
            foreach (Wizard childWizard in wizard.Children)
            {
                ClearAllSteps(childWizard);
            }
        }

        private static void ClearAllSteps(ILeafWizard wizard)
        {
            while (wizard.Steps.Count > 0)
            {
                PopWizardStep(wizard);
            }
        }

        private static void ClearAllStepsExceptFirst(IWizard wizard)
        {
            ParentWizard parentWizard = wizard as ParentWizard;
            if (parentWizard != null)
            {
                ClearAllStepsExceptFirst(parentWizard);
            }
            else
            {
                ClearAllStepsExceptFirst((LeafWizard)wizard);
            }
        }

        /// <summary>
        /// Keeps only the first step along the first child's path, and every later child loses all
        /// of its steps.
        /// </summary>
        private static void ClearAllStepsExceptFirst(IParentWizard wizard)
        {
            ClearAllStepsExceptFirst(wizard.Children[0]);

            for (int i = 1; i < wizard.Children.Count; i++)
            {
                ClearAllSteps(wizard.Children[i]);
            }
        }

        /// <summary>
        /// A leaf with no steps stays empty.
        /// </summary>
        private static void ClearAllStepsExceptFirst(ILeafWizard wizard)
        {
            while (wizard.Steps.Count > 1)
            {
                PopWizardStep(wizard);
            }
        }

        /// <summary>
        /// Must run after every change to the stacks, so that only the current step can drive
        /// navigation and earlier steps no longer raise into the controller. Removing with a new
        /// delegate works because delegates compare by target and method, and Changed is raised
        /// even when no wizard remains.
        /// </summary>
        private void UpdateActiveStep()
        {
            if (_activeStep != null)
            {
                _activeStep.GoToFirstStep -= new EventHandler(ActiveStep_GoToFirstStep);
                _activeStep.GoToNextStep -= new EventHandler(ActiveStep_GoToNextStep);
                _activeStep.GoToNewWizard -= new EventHandler(ActiveStep_GoToNewWizard);
                _activeStep.GoToReplacementWizard -= new EventHandler(ActiveStep_GoToReplacementWizard);
                _activeStep.FinishWizard -= new EventHandler(ActiveStep_FinishWizard);
                _activeStep.VirtualNextClick -= new EventHandler(ActiveStep_VirtualNextClick);
                _activeStep.ShowMessage -= new EventHandler<ShowMessageEventArgs>(ActiveStep_ShowMessage);
                _activeStep.IsValid.ValueChanged -= new EventHandler<EventArgs>(ActiveStep_IsValid_ValueChanged);
                _activeStep = null;
            }

            // With an empty stack, _activeStep stays null.
            if (ActiveWizard != null)
            {
                _activeStep = GetActiveLeaf(ActiveWizard).ActiveStep;
                _activeStep.GoToFirstStep += new EventHandler(ActiveStep_GoToFirstStep);
                _activeStep.GoToNextStep += new EventHandler(ActiveStep_GoToNextStep);
                _activeStep.GoToNewWizard += new EventHandler(ActiveStep_GoToNewWizard);
                _activeStep.GoToReplacementWizard += new EventHandler(ActiveStep_GoToReplacementWizard);
                _activeStep.FinishWizard += new EventHandler(ActiveStep_FinishWizard);
                _activeStep.VirtualNextClick += new EventHandler(ActiveStep_VirtualNextClick);
                _activeStep.ShowMessage += new EventHandler<ShowMessageEventArgs>(ActiveStep_ShowMessage);
                _activeStep.IsValid.ValueChanged += new EventHandler<EventArgs>(ActiveStep_IsValid_ValueChanged);
            }

            Utility.FireEvent(_bindingChanged, this);
        }

        /// <summary>
        /// These handlers let the current step trigger, without a button press, the same stack
        /// changes as the matching NextClicked results, and each ends in UpdateActiveStep.
        /// </summary>
        private void ActiveStep_GoToFirstStep(object sender, EventArgs e)
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

            while (leafWizard.Steps.Count > 0)
            {
                PopWizardStep(leafWizard);
            }
            leafWizard.Steps.Push(leafWizard.GetFirstStep());

            UpdateActiveStep();
        }

        private void ActiveStep_GoToNextStep(object sender, EventArgs e)
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

            leafWizard.Steps.Push(leafWizard.GetNextStep());

            UpdateActiveStep();
        }

        private void ActiveStep_GoToNewWizard(object sender, EventArgs e)
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

            // Begins a version before pushing, as the NewWizard branch of NextClicked does.
            DataController.EntityController.BeginNewVersion();

            _wizards.Push(leafWizard.GetNewWizard());

            SetDefaultActiveChild(ActiveWizard);

            ILeafWizard newLeafWizard = GetActiveLeaf(ActiveWizard);
            newLeafWizard.Steps.Push(newLeafWizard.GetFirstStep());

            UpdateActiveStep();
        }

        private void ActiveStep_GoToReplacementWizard(object sender, EventArgs e)
        {
            ILeafWizard leafWizard = GetActiveLeaf(ActiveWizard);

            // Replaces the whole top wizard, as the ReplacementWizard branch of NextClicked does.
            PopWizard();
            _wizards.Push(leafWizard.GetReplacementWizard());

            SetDefaultActiveChild(ActiveWizard);

            ILeafWizard replacementLeafWizard = GetActiveLeaf(ActiveWizard);
            replacementLeafWizard.Steps.Push(replacementLeafWizard.GetFirstStep());

            UpdateActiveStep();
        }

        private void ActiveStep_FinishWizard(object sender, EventArgs e)
        {
            // FinishWizard updates the active step itself.
            FinishWizard();
        }

        private void ActiveStep_VirtualNextClick(object sender, EventArgs e)
        {
            // Runs the full Next logic, including the leaf's own NextClicked decision.
            NextClicked();
        }

        private void ActiveStep_ShowMessage(object sender, ShowMessageEventArgs e)
        {
            // Re-raises the step's message with the controller as sender, so the same ShowMessage
            // subscribers handle prompts from steps and from cancelling.
            Utility.FireEvent(_showMessage, this, e);
        }

        private void ActiveStep_IsValid_ValueChanged(object sender, EventArgs e)
        {
            // Only the current step is subscribed, so this reports validity changes for that step
            // alone.
            _activeStepIsValidChanged.OnChanged(e);
        }


        /// <summary>
        /// A popped step belongs to the controller and is disposed if it implements IDisposable.
        /// </summary>
        private static void PopWizardStep(ILeafWizard wizard)
        {
            IWizardStep step = wizard.Steps.Pop();
            IDisposable disposable = step as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        private void PopWizard()
        {
            // Pops the top wizard and disposes its whole tree.
            DisposeWizard(_wizards.Pop());
        }

        /// <summary>
        /// Children are disposed before their parent, and each leaf's steps are popped and disposed
        /// before the leaf itself.
        /// </summary>
        private static void DisposeWizard(IWizard wizard)
        {
            ParentWizard parentWizard = wizard as ParentWizard;
            if (parentWizard != null)
            {
                foreach (Wizard childWizard in parentWizard.Children)
                {
                    DisposeWizard(childWizard);
                }
            }
            else
            {
                LeafWizard leafWizard = wizard as LeafWizard;
                if (leafWizard != null)
                {
                    while (leafWizard.Steps.Count > 0)
                    {
                        PopWizardStep(leafWizard);
                    }
                }
            }

            IDisposable disposable = wizard as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        /// <summary>
        /// True when every ActiveChild on the active path is its parent's last child; a leaf counts
        /// as last.
        /// </summary>
        private static bool IsLastWizard(IWizard wizard)
        {
            if (wizard is LeafWizard)
            {
                return true;
            }

            ParentWizard parentWizard = wizard as ParentWizard;
            if (parentWizard.ActiveChild != parentWizard.Children[parentWizard.Children.Count - 1])
            {
                return false;
            }

            return IsLastWizard(parentWizard.ActiveChild);
        }
    }
}
