/*
 * Holds a flat set of compile-time string constants that name usage events. Comment headings group
 * them by area: the new-timeline wizard, onboarding, style-pane settings, ribbon commands, data
 * entry, the visual editor, drag-and-drop, licensing dialogs, updates and crash reporting. There
 * are no methods, no mutable state and no required call order: callers read a constant and pass
 * its string on as the event label. Each value is usually a dot-separated path that starts with
 * the surface or area and ends with the action, for example Ribbon.Sync.Excel.Done. Identifiers
 * and values often differ, so trace a recorded label back by searching for its string value, not
 * the member name.
 */
using System;
using System.Threading.Tasks;

namespace Foundation.TelemetryV3.TrackedData
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and carries only constants. Because every
    /// member is const, the C# compiler copies each literal into every assembly that references it.
    /// An edited value therefore reaches other projects only after they are rebuilt. Const members
    /// can also appear in switch case labels and attribute arguments. C# requires the identifiers
    /// to be unique within the class, but it does not require the string values to be distinct.
    /// </summary>
    public static class TrackedEventsNames
	{
		// Internal calling events - also originate from C# code, but indirectly triggered by a user action or environment change (e.g. on add-in startup)
        // ReSharper disable InconsistentNaming - keep the "." syntax for the events
        public const string NewerDomSlideMessage = "NewerDomSlideMessage";
        public const string OlderDomSlideMessage = "OlderDomSlideMessage";
        public const string RibbonLoad = "RibbonLoad";
        public const string SlideSelectionChanged = "SlideSelectionChanged";
        public const string TimelineEditionMessage = "TimelineEditionMessage";
        /// <summary>
        /// Each support window uses the same two-label pattern, WindowName.Close and
        /// WindowName.LearnMore. The template support window at the end of this block follows it
        /// too, so every support window is described by one matching pair of events.
        /// </summary>
        public const string ImportSupportWindowClose = "ImportSupportWindow.Close";
        public const string ImportSupportWindowLearnMore = "ImportSupportWindow.LearnMore";
        public const string SyncSupportWindowClose = "SyncSupportWindow.Close";
        public const string SyncSupportWindowLearnMore = "SyncSupportWindow.LearnMore";
        /// <summary>
        /// Upgrade prompts reached through the wizard all start with Upgrade.From, then name the
        /// entry point, then end in NewTimelineWizard, so the prefix Upgrade.From collects all six.
        /// Segment counts vary with the entry point. Upgrade.From.NewTimelineWizard has three,
        /// Upgrade.From.Onboarding.NewTimelineWizard has four, and the PvaTemplates gallery value
        /// has six. Positional parsing therefore cannot find the entry point; strip the prefix and
        /// the suffix instead.
        /// </summary>
        public const string UpgradeFromTemplatesPreview = "Upgrade.From.Templates.Preview.NewTimelineWizard";
        public const string UpgradeFromTemplatesTabPvaTemplatesGallery = "Upgrade.From.TemplatesTab.PvaTemplates.Gallery.NewTimelineWizard";
        public const string UpgradeFromThemesPreview = "Upgrade.From.Themes.Preview.NewTimelineWizard";
        public const string UpgradeFromOnboarding = "Upgrade.From.Onboarding.NewTimelineWizard";
        public const string UpgradeFromNewTimelineWizardRibbon = "Upgrade.From.NewTimelineWizard";
        public const string UpgradeFromHomeTab = "Upgrade.From.Home.Tab.NewTimelineWizard";
        /// <summary>
        /// The wizard records the outcome of a license upgrade as one of two labels, Success or
        /// NoSuccess. Similar pairs further down carry DataEntry and VisualEditor prefixes, so
        /// upgrade outcomes from the three places are counted separately.
        /// </summary>
        public const string LicenseUpgradeSuccess = "License.Upgrade.Success.NewTimelineWizard";
        public const string LicenseUpgradeNoSuccess = "License.Upgrade.NoSuccess.NewTimelineWizard";
        /// <summary>
        /// Five import sources get a Started.LowerTier label here: Excel, SmartSheet, MsProject,
        /// Wrike and Jira. Each source has a matching Upgrade.After label in the next block, listed
        /// in the same order. Keeping the lists in step lets the starts for a source be set against
        /// its upgrades. For example, Import.Jira.Started.LowerTier.From.NewTimelineWizard pairs
        /// with Upgrade.After.Jira.Import.NewTimelineWizard.
        /// </summary>
        public const string ImportExcelStartedLowerTierFromNtw = "Import.Excel.Started.LowerTier.From.NewTimelineWizard";
        public const string ImportSmartSheetStartedLowerTierFromNtw = "Import.SmartSheet.Started.LowerTier.From.NewTimelineWizard";
        public const string ImportMsProjectStartedLowerTierFromNtw = "Import.MsProject.Started.LowerTier.From.NewTimelineWizard";
        public const string ImportWrikeStartedLowerTierFromNtw = "Import.Wrike.Started.LowerTier.From.NewTimelineWizard";
        public const string ImportJiraStartedLowerTierFromNtw = "Import.Jira.Started.LowerTier.From.NewTimelineWizard";
        /// <summary>
        /// These five labels mirror the Started.LowerTier block above, source for source. Adding a
        /// new import source to one list without the other leaves that source with only half of the
        /// pair.
        /// </summary>
        public const string UpgradeAfterExcelImportNtw = "Upgrade.After.Excel.Import.NewTimelineWizard";
        public const string UpgradeAfterSmartSheetImportNtw = "Upgrade.After.SmartSheet.Import.NewTimelineWizard";
        public const string UpgradeAfterMsProjectImportNtw = "Upgrade.After.MsProject.Import.NewTimelineWizard";
        public const string UpgradeAfterWrikeImportNtw = "Upgrade.After.Wrike.Import.NewTimelineWizard";
        public const string UpgradeAfterJiraImportNtw = "Upgrade.After.Jira.Import.NewTimelineWizard";
        /// <summary>
        /// Help menu labels split multi-word items into separate dot segments, so the depth varies.
        /// Help.Menu.NewTimelineWizard has three segments,
        /// Help.Menu.Restart.Onboarding.NewTimelineWizard has five, and
        /// Help.Menu.Quick.Start.Closed.NewTimelineWizard has six. Read the item by stripping the
        /// Help.Menu prefix, not by taking a fixed position.
        /// </summary>
        public const string HelpMenuNewTimelineWizard = "Help.Menu.NewTimelineWizard";
        public const string HelpMenuLearningCenterNewTimelineWizard = "Help.Menu.Learning.CenterNewTimelineWizard";
        public const string HelpMenuGetSupportNewTimelineWizard = "Help.Menu.Get.Support.NewTimelineWizard";
        public const string HelpMenuQuickTourNewTimelineWizard = "Help.Menu.Quick.Tour.NewTimelineWizard";
        public const string HelpMenuLiveTrainingNewTimelineWizard = "Help.Menu.Live.Training.NewTimelineWizard";
        public const string HelpMenuQuickStartNewTimelineWizard = "Help.Menu.Quick.Start.NewTimelineWizard";
        public const string HelpMenuLatestUpdatesNewTimelineWizard = "Help.Menu.Latest.Updates.NewTimelineWizard";
        public const string HelpMenuRestartOnboardingNewTimelineWizard = "Help.Menu.Restart.Onboarding.NewTimelineWizard";
        public const string HelpMenuQuickStartClosedNewTimelineWizard = "Help.Menu.Quick.Start.Closed.NewTimelineWizard";
        /// <summary>
        /// Import-tab events come in two kinds. One label records opening the tab itself
        /// (Import.Tab). The others record commands run on the tab; their values start with Execute
        /// and end in Command.NewTimelineWizard, such as
        /// Execute.ReImport.Command.NewTimelineWizard.
        /// </summary>
        public const string ImportTabNewTimelineWizard = "Import.Tab.NewTimelineWizard";
        public const string ExecuteImportCommand = "Execute.Import.Command.NewTimelineWizard";
        public const string ExecuteReImportCommandNewTimelineWizard = "Execute.ReImport.Command.NewTimelineWizard";
        public const string ExecuteClearAllCommandNewTimelineWizard = "Execute.Clear.All.Command.NewTimelineWizard";
        /// <summary>
        /// The two learn-more labels differ only by the AboutPva segment, so the full string is
        /// needed to tell them apart.
        /// </summary>
        public const string OnLearnMoreExecuteNewTimelineWizard = "On.Learn.More.Execute.NewTimelineWizard";
        public const string OnLearnMoreAboutPvaExecuteNewTimelineWizard = "On.Learn.More.AboutPva.Execute.NewTimelineWizard";
        /// <summary>
        /// Home-tab actions follow: opening the tab, previewing an item, and the view-all commands
        /// for themes, templates and their popular subsets. The exact string, not a shared pattern,
        /// identifies each of these events.
        /// </summary>
        public const string HomeTabNewTimelineWizard = "Home.Tab.NewTimelineWizard";
        public const string OnPreviewItemExecuteCommandNewTimelineWizard = "On.PreviewItem.ExecuteCommand.NewTimelineWizard";
        public const string OnLearnMoreExecuteCommandNewTimelineWizard = "On.LearnMore.ExecuteCommand.NewTimelineWizard";
        public const string ViewAllThemesCommandNewTimelineWizard = "View.AllThemes.Command.NewTimelineWizard";
        public const string ViewAllTemplatesNewTimelineWizard = "View.AllTemplates.NewTimelineWizard";
        public const string ViewAllPopularThemesCommandNewTimelineWizard = "View.AllPopularThemes.Command.NewTimelineWizard";
        public const string ViewAllPopularTemplatesCommandNewTimelineWizard = "View.AllPopularTemplates.Command.NewTimelineWizard";
        /// <summary>
        /// GoTo labels record which of four creation paths the user picked in the wizard: start
        /// from scratch, themes, templates or import. GoTo.Home.Command.NewTimelineWizard further
        /// down records the way back to the home view.
        /// </summary>
        public const string GoToStartFromScratchNewTimelineWizard = "GoTo.StartFromScratch.NewTimelineWizard";
        public const string GoToThemesNewTimelineWizard = "GoTo.Themes.NewTimelineWizard";
        public const string GoToTemplatesNewTimelineWizard = "GoTo.Templates.NewTimelineWizard";
        public const string GoToImportNewTimelineWizard = "GoTo.Import.NewTimelineWizard";
        /// <summary>
        /// Templates-tab labels mostly take the shape On.Thing.Execute.NewTimelineWizard. There is
        /// one view-all label per template category: custom, swimlane, timeline, all, Pva and
        /// dependencies, six in total. The two preview labels use CommandExecute as a single
        /// segment instead.
        /// </summary>
        public const string TemplatesTabNewTimelineWizard = "Templates.Tab.NewTimelineWizard";
        public const string OnTemplatePreviewCommandExecuteNewTimelineWizard = "On.TemplatePreview.CommandExecute.NewTimelineWizard";
        public const string OnPvaTemplatePreviewCommandExecuteNewTimelineWizard = "On.PvaTemplatePreview.CommandExecute.NewTimelineWizard";
        public const string OnViewAllCustomTemplatesExecuteNewTimelineWizard = "On.ViewAllCustomTemplates.Execute.NewTimelineWizard";
        public const string OnViewAllSwimlaneTemplatesExecuteNewTimelineWizard = "On.ViewAllSwimlaneTemplates.Execute.NewTimelineWizard";
        public const string OnViewAllTimelineTemplatesExecuteNewTimelineWizard = "On.ViewAllTimelineTemplates.Execute.NewTimelineWizard";
        public const string OnViewAllTemplatesExecuteNewTimelineWizard = "On.ViewAllTemplates.Execute.NewTimelineWizard";
        public const string OnViewAllPvaTemplatesExecuteNewTimelineWizard = "On.ViewAllPvaTemplates.Execute.NewTimelineWizard";
        public const string OnViewAllDependenciesTemplatesExecuteNewTimelineWizard = "On.ViewAllDependenciesTemplates.Execute.NewTimelineWizard";
        public const string GoToHomeCommandNewTimelineWizard = "GoTo.Home.Command.NewTimelineWizard";
        /// <summary>
        /// Themes-tab labels parallel the templates tab with fewer actions: opening the tab,
        /// previewing a theme, viewing custom themes and creating a new theme.
        /// </summary>
        public const string ThemesTabNewTimelineWizard = "Themes.Tab.NewTimelineWizard";
        public const string OnThemePreviewExecuteNewTimelineWizard = "On.ThemePreview.Execute.NewTimelineWizard";
        public const string OnViewAllCustomThemesExecuteNewTimelineWizard = "On.ViewAllCustomThemes.Execute.NewTimelineWizard";
        public const string OnCreateNewThemeCommandExecuteNewTimelineWizard = "On.CreateNewTheme.CommandExecute.NewTimelineWizard";
        /// <summary>
        /// Template-preview actions are: go back, import, use, move to the next or previous
        /// template, delete, rename and finish a title edit. Every value starts with Execute and
        /// ends with Command.NewTimelineWizard, except the back action, which takes the form
        /// On.NavigateBack.Execute.
        /// </summary>
        public const string TemplatesPreviewTabNewTimelineWizard = "TemplatesPreview.Tab.NewTimelineWizard";
        public const string OnNavigateBackExecuteNewTimelineWizard = "On.NavigateBack.Execute.NewTimelineWizard";
        public const string ExecuteImportCommandNewTimelineWizard = "Execute.Import.Command.NewTimelineWizard";
        public const string ExecuteUseTemplateCommandNewTimelineWizard = "Execute.UseTemplate.Command.NewTimelineWizard";
        public const string ExecuteMoveToNextTemplateCommandNewTimelineWizard = "Execute.MoveToNextTemplate.Command.NewTimelineWizard";
        public const string ExecuteMoveToPreviousTemplateCommandNewTimelineWizard = "Execute.MoveToPreviousTemplate.Command.NewTimelineWizard";
        public const string ExecuteDeleteTemplateCommandNewTimelineWizard = "Execute.DeleteTemplate.Command.NewTimelineWizard";
        public const string ExecuteRenameTemplateCommandNewTimelineWizard = "Execute.RenameTemplate.Command.NewTimelineWizard";
        public const string ExecuteEditTitleCompleteCommandNewTimelineWizard = "Execute.EditTitleComplete.Command.NewTimelineWizard";
        /// <summary>
        /// Theme-preview actions parallel the template preview: use, delete, next, previous and
        /// duplicate. Preview, back and view-all labels follow them. ThemesPreview.Tab marks
        /// arrival on the preview, and the others record what the user did there.
        /// </summary>
        public const string ThemesPreviewTabNewTimelineWizard = "ThemesPreview.Tab.NewTimelineWizard";
        public const string ExecuteUseThemeCommandNewTimelineWizard = "Execute.UseTheme.Command.NewTimelineWizard";
        public const string ExecuteDeleteThemeCommandNewTimelineWizard = "Execute.DeleteTheme.Command.NewTimelineWizard";
        public const string ExecuteMoveToNextThemeCommandNewTimelineWizard = "Execute.MoveToNextTheme.Command.NewTimelineWizard";
        public const string ExecuteMoveToPreviousThemeCommandNewTimelineWizard = "Execute.MoveToPreviousTheme.Command.NewTimelineWizard";
        public const string ExecuteDuplicateCommandNewTimelineWizard = "Execute.Duplicate.Command.NewTimelineWizard";
        public const string OnPreviewItemExecuteNewTimelineWizard = "On.PreviewItem.Execute.NewTimelineWizard";
        public const string OnBackExecuteNewTimelineWizard = "On.Back.Execute.NewTimelineWizard";
        public const string ViewAllThemesNewTimelineWizard = "View.AllThemes.NewTimelineWizard";
        /// <summary>
        /// The slide editing warning window records four outcomes, each under its own label: open
        /// the timeline editor, learn more, don't show again and close. Comparing DontShowAgain
        /// with Close separates users who turned the window off from those who only dismissed it.
        /// </summary>
        public const string SlideEditingWarningWindowOpenEditTimeline = "SlideEditingWarningWindow.OpenEditTimeline";
        public const string SlideEditingWarningWindowLearnMore = "SlideEditingWarningWindow.LearnMore";
        public const string SlideEditingWarningWindowDontShowAgain = "SlideEditingWarningWindow.DontShowAgain";
        public const string SlideEditingWarningWindowClose = "SlideEditingWarningWindow.Close";
        public const string TemplateSupportWindowClose = "TemplateSupportWindow.Close";
        public const string TemplateSupportWindowLearnMore = "TemplateSupportWindow.LearnMore";

        //License
        public const string AddinStarted = "Addin.Started";
		public const string EnvironmentReporting = "Environment";
		public const string TelemetryEnabledStatus = "Telemetry";
		public const string License = "License";
		public const string LicenseChange = "License.Change";
        /// <summary>
        /// Timeline.ThreeDEffects differs from Ribbon.Timeline.ThreeDEffects further down only by
        /// the Ribbon prefix. The two labels are therefore counted apart even though both name the
        /// same effect.
        /// </summary>
        public const string TimelineSetSetThreeDEffects = "Timeline.ThreeDEffects";
		//dependency feature
		public const string DependencyAndPvAModulesEnabled = "DependencyAndPvAModulesEnabled";
		//crashreporting
		public const string AppDomain_UnhandledException = "AppDomain.UnhandledException";
		public const string TaskScheduler_UnobservedTaskException = "TaskScheduler.UnobservedTaskException";
		public const string WPF_DispatcherUnhandledException = "WPF.DispatcherUnhandledException";

		//Onboarding Assistant Window
        public const string OnboardingWelcomeStart = "Onboarding.Welcome.Start";
        public const string OnboardingWelcomeContinue = "Onboarding.Welcome.Continue";
        public const string OnboardingWelcomeFinish = "Onboarding.Welcome.Finish";
        public const string OnboardingWelcomeClose = "Onboarding.Welcome.Close";
        /// <summary>
        /// Booking a demo or webinar from the style pane is recorded under StylePane. This keeps it
        /// separate from the ribbon's Ribbon.BookDemo and Ribbon.SignUpLiveWebinar, so the surface
        /// each request came from stays visible.
        /// </summary>
        public const string StylePaneBookDemo = "StylePane.BookFreeDemo";
        public const string StylePaneBookWebinar = "StylePane.BookWebinar";
        /// <summary>
        /// Checklist navigation labels cover opening the create, edit data, edit timeline and style
        /// actions, plus minimize, maximize, abort and help. All of them sit under the
        /// OnboardingChecklist prefix.
        /// </summary>
        public const string OnboardingChecklistCreateNewTimeline = "OnboardingChecklist.CreateNewTimeline";
        public const string OnboardingChecklistOpenEditData = "OnboardingChecklist.OpenEditData";
        public const string OnboardingChecklistOpenEditTimeline = "OnboardingChecklist.OpenEditTimeline";
        public const string OnboardingChecklistStyleTimeline = "OnboardingChecklist.StyleTimeline";
        public const string OnboardingChecklistMinimize = "OnboardingChecklist.Minimize";
        public const string OnboardingChecklistMaximize = "OnboardingChecklist.Maximize";
        public const string OnboardingChecklistDismissingSuccessMessage = "OnboardingChecklist.SuccesMessage.Dissmissed";
        public const string OnboardingChecklistAbort = "OnboardingChecklist.Abort";
        public const string OnboardingChecklistHelp = "OnboardingChecklist.Help";
        /// <summary>
        /// Four checklist steps each get a StepCompleted label here: create a timeline, add or edit
        /// data, drag and drop items, and style the timeline. The same four sections also get an
        /// IsExpanded and an IsCollapsed label below, so every step is tracked through three
        /// events.
        /// </summary>
        public const string OnboardingChecklistCreateNewTimelineStepCompleted = "OnboardingChecklist.CreateNewTimeline.StepCompleted";
        public const string OnboardingChecklistAddOrEditDataStepCompleted = "OnboardingChecklist.AddOrEditData.StepCompleted";
        public const string OnboardingChecklistDragAndDropItemsStepCompleted = "OnboardingChecklist.DragAndDropItems.StepCompleted";
        public const string OnboardingChecklistStyleYourTimelineStepCompleted = "OnboardingChecklist.StyleYourTimeline.StepCompleted";
        /// <summary>
        /// Expanding and collapsing a section are separate labels rather than one toggle label
        /// carrying a state, so each change of state is its own event. The add-and-edit-data pair
        /// names its section ExpandAddAndEditDataSection in the value, while the other three
        /// sections use their plain names.
        /// </summary>
        public const string OnboardingChecklistCreateNewTimelineSectionIsExpanded = "OnboardingChecklist.CreateNewTimelineSection.IsExpanded";
        public const string OnboardingChecklistAddAndEditDataSectionIsExpanded = "OnboardingChecklist.ExpandAddAndEditDataSection.IsExpanded";
        public const string OnboardingChecklistDragAndDropSectionIsExpanded = "OnboardingChecklist.DragAndDropSection.IsExpanded";
        public const string OnboardingChecklistStyleYourTimelineSectionIsExpanded = "OnboardingChecklist.StyleYourTimelineSection.IsExpanded";
        public const string OnboardingChecklistCreateNewTimelineSectionIsCollapsed = "OnboardingChecklist.CreateNewTimelineSection.IsCollapsed";
        public const string OnboardingChecklistAddAndEditDataSectionIsCollapsed = "OnboardingChecklist.ExpandAddAndEditDataSection.IsCollapsed";
        public const string OnboardingChecklistDragAndDropSectionIsCollapsed = "OnboardingChecklist.DragAndDropSection.IsCollapsed";
        public const string OnboardingChecklistStyleYourTimelineSectionIsCollapsed = "OnboardingChecklist.StyleYourTimelineSection.IsCollapsed";
        /// <summary>
        /// The three empty-state buttons share the OnboardingChecklist.EmptyState prefix and end in
        /// LearnMoreButton. The Dependencies learn-more entry after them is a link and sits outside
        /// EmptyState.
        /// </summary>
        public const string OnboardingChecklistEnableDependencyLearnMore = "OnboardingChecklist.EmptyState.EnableDependency.LearnMoreButton";
        public const string OnboardingChecklistAddDependenciesLearnMore = "OnboardingChecklist.EmptyState.AddDependencies.LearnMoreButton";
        public const string OnboardingChecklistCriticalPathLearnMore = "OnboardingChecklist.EmptyState.CriticalPath.LearnMoreButton";
        public const string OnboardingChecklistDependenciesLearnMore = "OnboardingChecklist.Dependencies.LearnMoreLink";
        /// <summary>
        /// The swimlane and dependency videos each have two labels: one for playing the video and
        /// one for the GotIt button that closes it. Comparing the two shows how many viewers
        /// confirmed each video.
        /// </summary>
        public const string OnboardingChecklistPlayVideoHowToUseSwimlanesPro = "OnboardingChecklist.Swimlanes.PlayHowToUseSwimlane";
        public const string OnboardingChecklistVideoHowToUseSwimlanesProGotIt = "OnboardingChecklist.Swimlanes.HowToUseSwimlanePro.GotIt";
        public const string OnboardingChecklistPlayVideoHowToUseDependencies = "OnboardingChecklist.Dependencies.PlayHowToUseDependencies";
        public const string OnboardingChecklistVideoHowToUseDependenciesGotIt = "OnboardingChecklist.Dependencies.HowToUseDependenciesVideo.GotIt";
        /// <summary>
        /// Each checklist tab has an edit-timeline shortcut for milestones, tasks, swimlanes or
        /// dependencies. The value names its tab as MilestonesTab, TasksTab, SwimlanesTab or
        /// DependenciesTab before the action.
        /// </summary>
        public const string OnboardingChecklistEditTimelineToAddMilestones = "OnboardingChecklist.MilestonesTab.EditTimelineToAddMilestones";
        public const string OnboardingChecklistEditTimelineToAddTasks = "OnboardingChecklist.TasksTab.EditTimelineToAddTasks";
        public const string OnboardingChecklistEditTimelineToAddSwimlanes = "OnboardingChecklist.SwimlanesTab.EditTimelineToAddSwimlanes";
        public const string OnboardingChecklistEditTimelineToAddDependencies = "OnboardingChecklist.DependenciesTab.EditTimelineToAddDependencies";
        /// <summary>
        /// The general empty state's create button and the two get-dependency actions use Click as
        /// their last segment, unlike most checklist labels, which end in the action's name.
        /// </summary>
        public const string OnboardingChecklistGeneralEmptyStateCreateNewTimeline = "OnboardingChecklist.GeneralEmptyState.CreateNewTimeline";
        public const string OnboardingChecklistClickGetDependencies = "OnboardingChecklist.GetDependency.Click";
        public const string OnboardingChecklistClickLearnMoreToGetDependencies = "OnboardingChecklist.GetDependency.LearnMore.Click";
        
        /// <summary>
        /// Completing onboarding and opening the learning center are recorded under the checklist.
        /// The welcome-video play label uses its own FREMainOnboarding prefix.
        /// </summary>
        public const string OnboardingChecklistOnBoardingCompleteLearningCenter = "OnboardingChecklist.OnBoardingComplete.LearningCenter";
        public const string FREMainOnboardingWelcomeVideoPlay = "FREMainOnboarding.WelcomeVideo.Play";

        // FRE
        public const string FrePptxWizardClosed = "Fre.Wizard.Closed";
        public const string FrePptxWizardPresentationSelected = "Fre.Wizard.PresentationSelected";
        public const string FrePptxWizardBrowseFiles = "Fre.Wizard.BrowseFiles";
        public const string FrePptxWizardDefaultThemeChosen = "Fre.Wizard.DefaultThemeChosen";
        public const string FrePptxWizardStartOptionsBack = "Fre.Wizard.StartOptions.Back";
        public const string FrePptxWizardPasteFromExcel = "Fre.Wizard.StartOptions.PasteFromExcel";
        /// <summary>
        /// This records the first-run wizard being opened again from the ribbon. It stays under
        /// Fre.Wizard so it is counted with the wizard's other events, not with the ribbon
        /// commands.
        /// </summary>
        public const string FreRestartedFromRibbon = "Fre.Wizard.RestartedFromRibbon";




        //Themes and Templates
        public const string ThemesAndTemplatesApplyTheme = "ThemesAndTemplates.ApplyTheme";
        public const string ThemesAndTemplatesAddToMyThemes = "ThemesAndTemplates.AddToMyThemes";
        public const string ThemesAndTemplatesSetAsDefaultTheme = "ThemesAndTemplates.SetAsDefaultTheme";
        public const string ThemesAndTemplatesEditTheme = "ThemesAndTemplates.EditTheme";
        public const string ThemesAndTemplatesImportTheme = "ThemesAndTemplates.ImportTheme";
        public const string ThemesAndTemplatesShareTheme = "ThemesAndTemplates.ShareTheme";
        public const string ThemesAndTemplatesCreateNewTheme = "ThemesAndTemplatesCreate.NewTheme";
        public const string ThemesAndTemplatesRenameTheme = "ThemesAndTemplates.RenameTheme";
        public const string ThemesAndTemplatesDeleteTheme = "ThemesAndTemplates.DeleteTheme";
        public const string ThemesAndTemplatesDuplicateTheme = "ThemesAndTemplates.DuplicateTheme";
        /// <summary>
        /// Changing the theme from the style pane adds a FromStylePane segment. This keeps it apart
        /// from ApplyTheme, so the two ways of switching themes are counted separately.
        /// </summary>
        public const string ThemesAndTemplatesChangeThemeFromStylePane = "ThemesAndTemplates.ChangeTheme.FromStylePane";



        //Dependency settings 

        //Dependency Link
        public const string DependencySetLinkColor = "Dependency.Link.SetColor";
        public const string DependencyLinkSetStroke = "Dependency.Link.SetStroke";
        public const string DependencyLinkSetWeight = "Dependency.Link.SetWeight";
        public const string DependencyLinkSetTransparency = "Dependency.Link.SetTransparency";
        public const string DependencyEnableVisibility = "Dependency.Link.SetVisibility";


        //Dependency Arrow
        public const string DependencySetArrowType = "Dependency.Arrow.SetType";
        public const string DependencySetArrowSize = "Dependency.Arrow.SetSize";


        //Dependency Connection
        public const string DependencySetConnectionFromTop = "Dependency.Connection.SetFromTop";
        public const string DependencySetConnectionFromSide = "Dependency.Connection.SetFromSide";
        public const string DependencySetConnectionFromBottom = "Dependency.Connection.SetFromBottom";
        public const string DependencySetConnectionToTop = "Dependency.Connection.SetToTop";
        public const string DependencySetConnectionToSide = "Dependency.Connection.SetSetToSide";
        public const string DependencySetConnectionToBottom = "Dependency.Connection.SetToBottom";
        public const string DependencySetConnectionAuto = "Dependency.Connection.SetAuto";


        //Dependency Options
        public const string DependencyShowAll = "Dependency.Link.ShowAll";
        public const string DependencyHideAll = "Dependency.Link.HideAll";
        public const string DependencyBringToFront = "Dependency.Link.BringToFront";
        public const string DependencySendToBack = "Dependency.Link.SendToBack";


        /// <summary>
        /// Corner style is split into two labels, sharp and rounded, rather than one setter with a
        /// value, so each choice is counted directly.
        /// </summary>
        public const string DependencySetCornersSharp = "Dependency.Link.SetCornersSharp";
        public const string DependencySetCornersRounded = "Dependency.Link.SetCornersRounded";
        /// <summary>
        /// Critical-path styling mostly comes in Set and Enable pairs: a Set label for the chosen
        /// value and an Enable label for the switch that turns that styling on. Background, outline
        /// weight, title color, arrow color and stroke have both labels. Visibility and outline
        /// color have only a Set label.
        /// </summary>
        public const string DependencySetCriticalPathVisibility = "Dependency.CriticalPath.SetVisibility";
        public const string DependencySetCriticalPathBackgroundColor = "Dependency.CriticalPath.SetBackgroundColor";
        public const string DependencyEnableCriticalPathBackground = "Dependency.CriticalPath.EnableBackground";
        public const string DependencySetCriticalPathOutlineWeight = "Dependency.CriticalPath.SetOutlineWeight";
        public const string DependencyEnableCriticalPathOutlineWeight = "Dependency.CriticalPath.EnableOutline";
        public const string DependencySetCriticalPathOutlineColor = "Dependency.CriticalPath.SetOutlineColor";
        public const string DependencySetCriticalPathTitleColor = "Dependency.CriticalPath.SetTitleColor";
        public const string DependencyEnableCriticalPathTitleColor = "Dependency.CriticalPath.EnableTitleColor";
        public const string DependencySetCriticalPathArrowColor = "Dependency.CriticalPath.SetArrowColor";
        public const string DependencyEnableCriticalPathArrowColor = "Dependency.CriticalPath.EnableArrowColor";
        public const string DependencySetCriticalPathArrowStroke = "Dependency.CriticalPath.SetArrowStroke";
        public const string DependencyEnableCriticalPathStroke = "Dependency.CriticalPath.EnableStroke";

        /// <summary>
        /// The scheduling settings popup is recorded when it opens, with Open as the final segment.
        /// ApplyToAll records link properties being copied to every link.
        /// </summary>
        public const string DependencySchedulingSettingsPopup = "Dependency.SchedulingSettings.Open";
        public const string DependencyLinkPropertiesApplyToAll = "Dependency.Link.Properties.ApplyToAll";



        //Internal Handlers 
        public const string NewDocumentHandler = "InternalHandlers.NewDocumentHandler";
		public const string VisualRenderer= "InternalHandlers.VisualRender";
		public const string FinishExistingDocumentDataEntryHandler = "InternalHandlers.FinishExistingDocumentDataEntry";
		public const string FinishNewDocumentDataEntryHandler = "InternalHandlers.FinishNewDocumentDataEntry";

		//Style Pane Panel MILESTONE



		//MILESTONE Date
		public const string MilestoneDateFormat = "Milestone.Date.SetFormat";



		//MILESTONE Connector Section
		public const string MilestoneConnectorSectionApplyToAll = "Milestone.Connector.ApplyToAll";
		public const string MilestoneConnectorColor = "Milestone.Connector.SetColor";



		//MILESTONE Shape Section
		public const string MilestoneShapeColor = "Milestone.Shape.SetColor";
		public const string MilestoneShapeSize = "Milestone.Shape.SetSize";
		public const string MilestoneShapeType = "Milestone.Shape.SetType";
		public const string MilestoneShapeSectionApplyToAll = "Milestone.Shape.ApplyToAll";



		//MILESTONE Title Section
		public const string MilestoneTitlePosition = "Milestone.Title.SetPosition";
		public const string MilestoneTitleVisibility = "Milestone.Title.SetVisibility";
		public const string MilestoneTitleColor = "Milestone.Title.SetColor";
		public const string MilestoneTitleFontBold = "Milestone.Title.Font.SetBold";
		public const string MilestoneTitleFontFamily = "Milestone.Title.Font.SetFamily";
		public const string MilestoneTitleFontItalic = "Milestone.Title.Font.SetItalic";
		public const string MilestoneTitleFontSize = "Milestone.Title.Font.SetSize";
		public const string MilestoneTitleFontUnderlined = "Milestone.Title.Font.SetUnderlined";
		public const string MilestoneTitleSectionApplyToAll = "Milestone.Title.ApplyToAll";



		//MILESTONE Date Section
		public const string MilestoneDatePosition = "Milestone.Date.SetPosition";
        public const string MilestoneDateFontUnderlined = "Milestone.Date.Font.SetUnderlined";
		public const string MilestoneDateSectionApplyToAll = "Milestone.Date.ApplyToAll";
		public const string MilestoneDateForegroundColor = "Milestone.Date.SetForegroundColor";
		public const string MilestoneDateFontBold = "Milestone.Date.Font.SetBold";
		public const string MilestoneDateFontFamily = "Milestone.Date.Font.SetFamily";
		public const string MilestoneDateFontItalic = "Milestone.Date.Font.SetItalic";
		public const string MilestoneDateFontSize = "Milestone.Date.Font.SetSize";
		public const string MilestoneDateVisibility = "Milestone.Date.SetVisibility";



		//MILESTONE Position on Task Section
		public const string MilestonePositionOnTaskApplyToAll = "Milestone.PositionOnTask.ApplyToAll";
		public const string MilestonePositionOnTask = "Milestone.PositionOnTask.Set";



		//MILESTONE Position on Timeband Section
		public const string MilestonePositionOnTimeBandApplyToAll = "Milestone.PositionOnTimeBand.ApplyToAll";
		public const string MilestonePositionOnTimeBand = "Milestone.PositionOnTimeBand.Set";



		//MILESTONE Spacing Section
		public const string SwimlaneMilestoneSpacing = "SwimlaneMilestone.Spacing";
        public const string SwimlaneMilestoneGlobalSpacing = "SwimlaneMilestone.Global.Spacing";
        /// <summary>
        /// Milestone variance labels follow the title's visibility, color and font pattern under
        /// Milestone.Variance, and end in their own apply-to-all.
        /// </summary>
        public const string MilestoneSetVarianceVisibility = "Milestone.Variance.SetVisibility";
		public const string MilestoneSetVarianceColor = "Milestone.Variance.SetColor";
		public const string MilestoneSetVarianceFontBold = "Milestone.Variance.Font.SetBold";
		public const string MilestoneSetVarianceFontFamily = "Milestone.Variance.Font.SetFamily";
		public const string MilestoneSetVarianceFontItalic = "Milestone.Variance.Font.SetItalic";
		public const string MilestoneSetVarianceFontSize = "Milestone.Variance.Font.SetSize";
		public const string MilestoneSetVarianceFontUnderlined = "Milestone.Variance.Font.SetUnderlined";
		public const string SwimlaneMilestoneSetVariancePosition = "SwimlaneMilestone.Variance.SetPosition";
		public const string MilestoneVarianceSectionApplyToAll = "Milestone.Variance.ApplyToAll";



		//New Timeline from Home
		public const string NewTimelineHomeHandler = "Ribbon.NewTimeline.Home";
		public const string NewTimelineFromScratchHandler = "Ribbon.NewTimeline.FromScratch";
		public const string NewTimelineFromTemplateHandler = "Ribbon.NewTimeline.FromTemplate";
		public const string NewTimelineFromThemeHandler = "Ribbon.NewTimeline.FromTheme";
		//Imports
		public const string ImportExcelHandler = "Import.Excel.Open";
		public const string ImportMspHandler = "Import.Msp.Open";
		public const string ImportSmartSheetHandler = "Import.SmartSheet.Open";
        public const string ImportWrikeHandler = "Import.Wrike.Open";
        public const string ImportJiraHandler = "Import.Jira.Open";
		public const string ImportExcelDone = "Import.Excel.Done";
		public const string ImportMspDone = "Import.Msp.Done";
		public const string ImportSmartSheetDone = "Import.SmartSheet.Done";
        public const string ImportWrikeDone = "Import.Wrike.Done";
		public const string ImportJiraDone = "Import.Jira.Done";
		//Export
		public const string ExportExcelHandler = "Ribbon.ExportToExcel";
		


		//TIMELINE TAB COMMANDS
		public const string NewTimelineFromImportHandler = "Ribbon.Import.OpenWizard";
		public const string SyncImportedDataHandler = "Ribbon.Sync.ImportedData";
		public const string SyncExcelImportedDataHandler = "Ribbon.Sync.Excel";
		public const string SyncSsImportedDataHandler = "Ribbon.Sync.Smartsheet";
		public const string SyncMspImportedDataHandler = "Ribbon.Sync.MsProject";
		public const string SyncJiraImportedDataHandler = "Ribbon.Sync.Jira";
		public const string SyncImportedDataHandlerDone = "Ribbon.Sync.ImportedData.Done";
		public const string SyncExcelImportedDataHandlerDone = "Ribbon.Sync.Excel.Done";
		public const string SyncSsImportedDataHandlerDone = "Ribbon.Sync.Smartsheet.Done";
		public const string SyncMspImportedDataHandlerDone = "Ribbon.Sync.MsProject.Done";
		public const string SyncJiraImportedDataHandlerDone = "Ribbon.Sync.Jira.Done";

		//SendTimeline Menu
		public const string SendTimelineAsEmailAttachmentHandler = "Ribbon.Share.SendTimelineAsEmailAttachment";
		public const string CopyTimelineToClipboardHandler = "Ribbon.Share.CopyTimelineToClipboard";
		public const string SendTimelineSnipByEmailHandler = "Ribbon.Share.SendTimelineSnipByEmail";
		public const string SendSlideImageByEmailHandler = "Ribbon.Share.SendSlideImageByEmail";

		//TIMELINE TAB - - ADVANCED SECTION
		public const string SwitchGelEffect = "Ribbon.Template.SwitchGelEffect";
		public const string CreateNewTemplateHandler = "Ribbon.Template.Create";
		public const string ApplyTemplateChronologyTable = "Ribbon.Template.CreateChronologyTable";
		public const string ManageThemesHandler = "Ribbon.Themes.Manage";
		public const string CreateNewThemeHandler = "Ribbon.Themes.Build";
        public const string BuildThemeFromSlide = "Ribbon.Themes.BuildThemeFromSlide";
        //TIMELINE TAB - - EFFECTS SECTION
        public const string TimelineThreeDEffects = "Ribbon.Timeline.ThreeDEffects";
		public const string TimelineNoneEffects = "Ribbon.Timeline.NoneEffects";
		//TIMELINE TAB - - MODIFY SECTION
		public const string EditTimelineHandler = "Ribbon.OpenEditTimeline.VisualEditor";
		public const string EditDataHandler = "Ribbon.OpenEditTimeline.DataEntry";
		public const string StylePaneVisibilityHandler = "Ribbon.ToggleStylePaneVisibility";

		//TIMELINE TAB - - ADVANCED SECTION
		public const string AcceptChangesHandler = "Ribbon.ManualAcceptChanges";
		public const string ResetMilestonesLayoutHandler = "Ribbon.ResetMilestonesLayout";
		public const string ChangeCustomTimelineVerticalPositionHandler = "Ribbon.ChangeCustomTimelineVerticalPosition";
		public const string ChangeTimelineVerticalPositionHandler = "Ribbon.ChangeTimelineVerticalPosition";

		//TIMELINE TAB - - HELP SECTION
		public const string ShowSettingsHandler = "Ribbon.OpenSettingsDialog";
        public const string BookDemoHandler = "Ribbon.BookDemo";
        public const string SignUpLiveWebinarHandler = "Ribbon.SignUpLiveWebinar";
		/// <summary>
		/// nameof yields the constant's own identifier, so this value is
		/// ImportSmartSheetReportFIPSStatus, one segment with no dots. Renaming the constant, for
		/// example with a refactoring tool, also changes the recorded label. Every other value in
		/// the class is a literal that a rename leaves untouched.
		/// </summary>
		public const string ImportSmartSheetReportFIPSStatus = nameof(ImportSmartSheetReportFIPSStatus);

		//OTHERS
		public const string ActivateMelneRiaHandler = "Ribbon.ActivateLicense";
		public const string CheckForUpdatesHandler = "Ribbon.ManuallyCheckForUpdates";
		public const string DeactivateLicenseHandler = "Ribbon.ManuallyDeactivateLicense";
		public const string UpgradeHandler = "Ribbon.UpgradeLicense";
		public const string OpenTutorialHandler = "Ribbon.OpenOnlineTutorial";
		public const string RateMelneRiaHandler = "Ribbon.RateMelneRia";
		public const string FeedbackHandler = "Ribbon.SendFeedback";
		public const string GetSupportHandler = "Ribbon.GetSupport";
		public const string ShowAboutMelneRiaHandler = "Ribbon.ShowAboutBox";
		public const string WatchTutorialHandler = "Ribbon.WatchTutorial";
		public const string ReferAFriendHandler = "Ribbon.ReferAFriend";
		public const string BetaProgramHandler = "Ribbon.BetaProgram";
        public const string ContactSupportHandler = "Ribbon.ContactSupport";
        public const string AIChatHandler = "Ribbon.AIChat";
        //License Manager
        public const string CreateAccountHandler = "Ribbon.CreateAccount.Clicked";
        public const string LoginHandler = "Ribbon.Login.Clicked";
		public const string ManageAccountHandler = "Ribbon.ManageAccount";
		public const string UpgradeBenefitsHandler = "Ribbon.UpgradeBenefits";
		public const string RefreshLicenseHandler = "Ribbon.RefreshLicense";
		public const string GetOfflineAccessHandler = "Ribbon.GetOfflineAccess";
        public const string LogoutHandler = "Ribbon.Logout";

        //New
        public const string SwitchToAblHandler = "Ribbon.SwitchToAbl";
        public const string FrictionlessUpdateHandler = "Ribbon.UpdateButtonClicked";


		//STYLE PANE - SWIMLANE - MAIN SECTION
		public const string SwimlaneSetTitleColor = "Swimlane.Title.SetColor";
        public const string SwimlaneTitleFontBold = "Swimlane.Title.Font.SetBold";
        public const string SwimlaneTitleFontFamily = "Swimlane.Title.Font.SetFamily";
        public const string SwimlaneTitleFontItalic = "Swimlane.Title.Font.SetItalic";
        public const string SwimlaneTitleFontSize = "Swimlane.Title.Font.SetSize";
		public const string SwimlaneTitleFontUnderlined = "Swimlane.Title.Font.SetUnderlined";
        public const string SwimlaneSetSpacing = "Swimlane.Set.Spacing";
        public const string SwimlaneSectionApplyToAll = "Swimlane.ApplyToAll";

		// STYLE PANE- ACTIVITY SECTIONS
        public const string ActivitySectionApplyToAll = "Swimlane.Activity.ApplyToAll";


		// STYLE PANE- SHAPE SECTION

		public const string SwimlaneBackground = "Swimlane.Background.SetColor";
        public const string SwimlaneHeaderBackground = "Swimlane.Header.Background.SetColor";
        public const string SwimlaneHeaderIsVertical = "Swimlane.Header.SetVertical";
        public const string SwimlaneShapeBorderColor = "Swimlane.Shape.Border.SetColor";
        public const string SwimlaneShapeBorderThickness = "Swimlane.Shape.Border.SetThickness";


		// STYLE PANE - ACTIVITY SECTION.
        public const string ActivityLineSetColor = "Swimlane.Activity.Line.SetColor";
        public const string ActivityLineSetVisibility = "Swimlane.Activity.Line.SetVisibility";
        public const string ActivityBackground = "Swimlane.Activity.Background.SetColor";
        public const string ActivityHeaderBackground = "Swimlane.Activity.Header.Background.SetColor";
        public const string ActivityShapeBorderColor = "Swimlane.Activity.Shape.Border.SetColor";
        public const string ActivityShapeBorderThickness = "Swimlane.Activity.Shape.Border.SetThickness";
        public const string ActivityTitleColor = "Swimlane.Activity.Title.SetColor";
        public const string ActivityTitleFontBold = "Swimlane.Activity.Title.Font.SetBold";
        public const string ActivityTitleFontFamily = "Swimlane.Activity.Title.Font.SetFamily";
        public const string ActivityTitleFontItalic = "Swimlane.Activity.Title.Font.SetItalic";
        public const string ActivityTitleFontSize = "Swimlane.Activity.Title.Font.SetSize";
		public const string ActivityTitleFontUnderlined = "Swimlane.Activity.Title.Font.SetUnderlined";

		// STYLE PANE - GRIDLINE SECTION
		public const string SwimlaneGridlineColor = "Swimlane.Gridline.SetColor";
        public const string SwimlaneGridlineVisibility = "Swimlane.Gridline.SetVisibility";


		// STYLE PANE - SPACING SECTION
        public const string SwimlaneSetGlobalSpacing = "Swimlane.Set.Global.Spacing";



		// STYLE PANE - Task Title SECTION
		public const string TaskSetTitleColor = "Task.Title.SetColor";
        public const string TaskTitleFontBold = "Task.Title.Font.SetBold";

		// STYLE PANE - Task CONNECTORS SECTION
		public const string TaskSetHorizontalConnectorColor = "Task.HorizontalConnector.SetColor";
        public const string TaskSetHorizontalConnectorThickness = "Task.HorizontalConnector.SetThickness";
        public const string TaskSetVerticalConnectorColor = "Task.VerticalConnector.SetColor";
        public const string TaskSetVerticalConnectorThickness = "Task.VerticalConnector.SetThickness";
        public const string TaskConnectorsSectionApplyToAll = "Task.Connectors.ApplyToAll";

		// STYLE PANE - Task SECTIONS - SPECIFIC
        public const string TaskSetDateColor = "Task.Date.SetColor";
        public const string TaskSetTitleFontFamily = "Task.Title.Font.SetFamily";
		public const string TaskSetTitleFontItalic = "Task.Title.Font.Italic";
        public const string TaskSetTitleFontSize = "Task.Title.Font.SetSize";
		public const string TaskSetTitleFontUnderlined = "Task.Title.Font.SetUnderlined";
		public const string TaskSetTitlePosition = "Task.Title.SetPosition";
        public const string TaskTitleSectionApplyToAll = "Task.Title.ApplyToAll";
        public const string TaskSetDateFontBold = "Task.Date.Font.SetBold";
        public const string TaskSetDateFontFamily = "Task.Date.Font.SetFamily";
        public const string TaskSetDateFontItalic = "Task.Date.Font.SetItalic";
        public const string TaskSetDateFontSize = "Task.Date.Font.SetSize";
        public const string TaskSetDateFontUnderlined = "Task.Date.Font.SetUnderlined";
        public const string TaskSetDatePosition = "Task.Date.SetPosition";
        public const string TaskSelectDateFormat = "Task.Date.SetFormat";
        public const string TaskDateSectionApplyToAll = "Task.Date.ApplyToAll";
        /// <summary>
        /// Duration labels repeat the date section's shape under Task.Duration: color, five font
        /// setters, format, position and apply-to-all, nine labels in all.
        /// </summary>
        public const string TaskSetDurationColor = "Task.Duration.SetColor";
        public const string TaskSetDurationFontBold = "Task.Duration.Font.SetBold";
        public const string TaskSetDurationFontFamily = "Task.Duration.Font.SetFamily";
        public const string TaskSetDurationFontItalic = "Task.Duration.Font.SetItalic";
        public const string TaskSetDurationFontSize = "Task.Duration.Font.SetSize";
        public const string TaskSetDurationFontUnderlined = "Task.Duration.Font.SetUnderlined";
        public const string TaskSetDurationFormat = "Task.Duration.SetFormat";
        public const string TaskSetDurationPosition = "Task.Duration.SetPosition";
        public const string TaskDurationSectionApplyToAll = "Task.Duration.ApplyToAll";
        /// <summary>
        /// Percentage labels split color in two: the background behind the bar, and the complete
        /// portion under Task.PercentageComplete. The font setters then return to the
        /// Task.Percentage prefix.
        /// </summary>
        public const string TaskSetPercentageBackgroundColor = "Task.Percentage.Background.SetColor";
        public const string TaskSetPercentageCompleteColor = "Task.PercentageComplete.SetColor";
        public const string TaskSetPercentageCompletePosition = "Task.PercentageComplete.SetPosition";
        public const string TaskSetPercentageFontBold = "Task.Percentage.Font.SetBold";
        public const string TaskSetPercentageFontFamily = "Task.Percentage.Font.SetFamily";
        public const string TaskSetPercentageFontItalic = "Task.Percentage.Font.SetItalic";
		public const string TaskSetPercentageFontUnderlined = "Task.Percentage.Font.SetUnderlined";
		public const string TaskSetPercentageFontSize= "Task.Percentage.Font.SetSize";
        public const string TaskPercentageSectionApplyToAll = "Task.Percentage.ApplyToAll";
		/// <summary>
		/// This label records a task being set above or below the timeband. Its apply-to-all,
		/// Task.Position.ApplyToAll, is listed under the spacing section below.
		/// </summary>
		public const string TaskPositionSetAboveBelowTimeband = "Task.Position.SetAboveBelowTimeband";

		// STYLE PANE - Task SHAPE
		public const string TaskSetShapeBorderColor = "Task.Shape.Border.SetColor";
        public const string TaskSetShapeBorderThickness = "Task.Shape.Border.SetThickness";
        public const string TaskSetShapeColor = "Task.Shape.SetColor";
        public const string TaskSetShapeThickness = "Task.Shape.SetThickness";
        public const string TaskSetShapeType = "Task.Shape.SetType";
        public const string TaskShapeSectionApplyToAll = "Task.Shape.ApplyToAll";

		// STYLE PANE - Task Spacing
		public const string TaskSetSpacing = "Task.SetSpacing";
        public const string TaskPositionSectionApplyToAll = "Task.Position.ApplyToAll";


		// STYLE PANE - Task Baseline
		public const string TaskBaselineSetColor = "Task.Baseline.SetColor";
        public const string TaskBaselineSetVisibility = "Task.Baseline.SetVisibility";
        public const string TaskBaselineSectionApplyToAll = "Task.Baseline.ApplyAll";

		// STYLE PANE - Task Variance
        public const string TaskSetVarianceColor = "Task.Variance.SetColor";
        public const string TaskSetVarianceFontBold = "Task.Variance.Font.SetBold";
        public const string TaskSetVarianceFontFamily = "Task.Variance.Font.SetFamily";
        public const string TaskSetVarianceFontItalic = "Task.Variance.Font.SetItalic";
        public const string TaskSetVarianceFontSize = "Task.Variance.Font.SetSize";
        public const string TaskSetVarianceFontUnderlined = "Task.Variance.Font.SetUnderlined";
        public const string TaskSetVariancePosition = "Task.Variance.SetPosition";
        public const string TaskVarianceSectionApplyToAll = "Task.Variance.ApplyToAll";

		// STYLE PANE - Task Spacing
        public const string TaskGlobalSpacing = "Task.Global.Spacing";
        public const string TaskSetWorkingDay = "Task.SetWorkingDay";



        


		//STYLE PANE  - Timelines


		//Timeline >> Timescale Section

		public const string TimebandSetFontFamily = "Timeband.Timescale.Font.SetFamily";
		public const string TimebandSetFontSize = "Timeband.Timescale.Font.SetSize";
		public const string TimebandSetFontBold = "Timeband.Timescale.Font.SetBold";
		public const string TimebandSetFontItalic = "Timeband.Timescale.Font.SetItalic";
		public const string TimebandSetFontUnderlined = "Timeband.Timescale.Font.SetUnderlined";

		/// <summary>
		/// Timescale color, shape and height settings sit under Timeband.Timescale. Spacing above
		/// and below the band sits directly under Timeband.
		/// </summary>
		public const string TimebandSetForegroundColor = "Timeband.Timescale.Foreground.SetColor";
		public const string TimebandSetShapeColor = "Timeband.Timescale.Shape.SetColor";
		public const string TimebandSetShape = "Timeband.Timescale.Shape.Set";
		public const string TimebandSetShapeHeight = "Timeband.Timescale.Shape.Height.Set";
		public const string TimebandSetSpacingAbove = "Timeband.SetSpacingAbove";
		public const string TimebandSetSpacingBelow = "Timeband.SetSpacingBelow";

		//Configure Settings
		public const string TimebandConfigureTimebandSettings = "Timeband.Settings.Show";


		//Done or Cancel Button, pass both value 
		public const string TimebandConfigureTimebandSettingsDone = "Timeband.Settings.Show.Done";

		/// <summary>
		/// The timescale apply-to-all copies the timescale style to every timeband.
		/// </summary>
		public const string TimebandSectionApplyToAll = "Timeband.Timescale.ApplyToAll";

		/// <summary>
		/// The left and right caps each have seven labels of the same shape: five font setters,
		/// foreground color and visibility. The right-cap block below mirrors this one in the same
		/// order.
		/// </summary>
		public const string TimebandSetLeftCapsFontFamily = "Timeband.LeftCap.Font.SetFamily";
		public const string TimebandSetLeftCapsFontSize = "Timeband.LeftCap.Font.SetSize";
		public const string TimebandSetLeftCapsFontBold = "Timeband.LeftCap.Font.SetBold";
		public const string TimebandSetLeftCapsFontItalic = "Timeband.LeftCap.Font.SetItalic";
		public const string TimebandSetLeftCapsFontUnderlined = "Timeband.LeftCap.Font.SetUnderlined";
		public const string TimebandSetLeftCapsForegroundColor = "Timeband.LeftCap.Foreground.SetColor";
		public const string TimebandSetLeftCapsIsVisible = "Timeband.LeftCap.SetIsVisible";

		public const string TimebandSetRightCapsFontFamily = "Timeband.RightCap.Font.SetFamily";
		public const string TimebandSetRightCapsFontSize = "Timeband.RightCap.Font.SetSize";
		public const string TimebandSetRightCapsFontBold = "Timeband.RightCap.Font.SetBold";
		public const string TimebandSetRightCapsFontItalic = "Timeband.RightCap.Font.SetItalic";
		public const string TimebandSetRightCapsFontUnderlined = "Timeband.RightCap.Font.SetUnderlined";
		public const string TimebandSetRightCapsForegroundColor = "Timeband.RightCap.Foreground.SetColor";
		public const string TimebandSetRightCapsIsVisible = "Timeband.RightCap.SetIsVisible";

		/// <summary>
		/// Each of the three scale tiers has its own visibility label, so turning a tier on or off
		/// is recorded by tier.
		/// </summary>
		public const string TimebandSetTopTierIsVisible = "Timeband.TopTier.SetIsVisible";
		public const string TimebandSetMiddleTierIsVisible = "Timeband.MiddleTier.SetIsVisible";
		public const string TimebandSetBottomTierIsVisible = "Timeband.BottomTier.SetIsVisible";

		//Timeline >> Today Marker
		public const string TimebandSetTodayMarkerPosition = "Timeband.TodayMarker.SetPosition";
		public const string TimebandSetTodayMarkerIsVisible = "Timeband.TodayMarker.SetIsVisible";
		public const string TimebandSetTodayMarkerColor = "Timeband.TodayMarker.SetColor";

		public const string TimebandSetTimebandCaptionVisibility = "Timeband.Timescale.SetTimebandCaptionVisibility";

		//Timeband >> Timeline Options
		public const string TimebandSetElapsedTimeFormat = "Timeband.ElapsedTime.SetFormat";
		public const string TimebandSetElapsedTimeIsVisible = "Timeband.ElapsedTime.SetIsVisible";
		public const string TimebandSetElapsedTimeColor = "Timeband.ElapsedTime.SetColor";
		public const string TimebandTopTierSetIntervalGrouping = "Timeband.TopTier.Set.Interval.Grouping";
		public const string TimebandSetMiddleTierIntervalGrouping = "Timeband.Set.MiddleTier.Interval.Grouping";
		public const string TimebandSetBottomTierIntervalGrouping = "Timeband.Set.BottomTier.Interval.Grouping";
		/// <summary>
		/// The two multiple-scale learn-more labels are recorded separately, one for adding scales
		/// and one for managing them.
		/// </summary>
		public const string AddTimebandMultipleScalesLearnMore = "Timeband.AddMultipleScales.LearnMore";
		public const string ManageMultipleScalesLearnMore = "Timeband.ManageMultipleScales.LearnMore";
		/// <summary>
		/// The segment-separator label's first segment is TimebandStyle, so a filter on the exact
		/// segment Timeband does not include it.
		/// </summary>
		public const string TimebandSetSeparatorIsVisible = "TimebandStyle.ScaleStyle.ShowSegmentSeparators";

		// STYLE PANE - GRIDLINE SECTION
		public const string TimebandGridlineColor = "Timeband.Gridline.SetColor";
		public const string TimebandGridlineVisibility = "Timeband.Gridline.SetVisibility";


        //Data Entry Actions
        public const string DataEntryAddActivity = "DataEntry.Add.SubSwimlane";
        public const string DataEntryDeleteActivity = "DataEntry.Delete.SubSwimlane";
        public const string DataEntryDeleteTask = "DataEntry.Delete.Task";
        public const string DataEntryDeleteMilestone = "DataEntry.Delete.Milestone";
        public const string DataEntryDeleteSwimlane = "DataEntry.Delete.Swimlane";
        public const string DataEntryAddSwimlane = "DataEntry.Add.Swimlane";
        /// <summary>
        /// Module switches come as Enable and Disable pairs for dependencies and baselines.
        /// BaselineOrActualDataEdited records edits to the data those modules display.
        /// </summary>
        public const string DataEntryDependencyDisable = "DataEntry.DependencyDisable";
        public const string DataEntryDependencyEnable = "DataEntry.DependencyEnable";
        public const string DataEntryBaselineModuleDisable = "DataEntry.BaselineModuleDisable";
        public const string DataEntryBaselineModuleEnable = "DataEntry.BaselineModuleEnable";
        public const string DataEntryBaselineOrActualDataEdited = "DataEntry.BaselineOrActualDataEdited";
        /// <summary>
        /// Duration changes and duration-format changes are separate labels, so a format switch is
        /// not counted as an edit to the values.
        /// </summary>
        public const string DataEntryDurationChanged = "DataEntry.Duration.Changed";
		public const string DataEntryDurationFormatChanged = "DataEntry.DurationFormat.Changed";
        public const string DataEntryExport = "DataEntry.Export";
        public const string DataEntryTypeChanged = "DataEntry.TypeChanged";
        /// <summary>
        /// Grid actions follow: sort, row show and hide, paste, moving items, and group changes.
        /// Their values follow the same DataEntry.Noun.Verb pattern.
        /// </summary>
        public const string DataEntryEditorSort = "DataEntry.Sort";
        public const string DataEntryShowHideRow = "DataEntry.ShowHide.Row";
        public const string DataEntryPaste = "DataEntry.Paste";
        public const string DataEntryMoveItemIntoSwimLane = "DataEntry.MoveItem.IntoSwimlane";
        public const string DataEntryMoveItem = "DataEntry.MoveItem";
        public const string DataEntryItemGroupChangedCommand = "DataEntry.ItemGroup.Changed"; 
        /// <summary>
        /// Adding from the grid has three labels: milestone, task, and a catch-all Unknown for an
        /// add whose type is none of the others.
        /// </summary>
        public const string DataEntryAddMilestone = "DataEntry.Add.Milestone";
        public const string DataEntryAddTask = "DataEntry.Add.Task";
        public const string DataEntryAddUnknown= "DataEntry.Add.Unknown";
        public const string DataEntryExpandCollapse = "DataEntry.ExpandCollapse";
        public const string DataEntryMoveItemIntoSubSwimlane = "DataEntry.MoveItem.IntoSwimlane";
        public const string DataEntryShowHideSubSwimlane = "DataEntry.ShowHide.SubSwimlane";
        /// <summary>
        /// Shape, shape color and visibility changes in the grid each record a single label with no
        /// detail on which value was chosen.
        /// </summary>
        public const string DataEntryShapeChanged = "DataEntry.ShapeChanged";
		public const string DataEntryShapeColorChanged = "DataEntry.ShapeColorChanged";
        public const string DataEntryVisibilityChanged = "DataEntry.VisibilityChanged";
        /// <summary>
        /// Creating a document, closing the editor, learning more, and the two license-upgrade
        /// outcomes are recorded under DataEntry. The upgrade pair matches the wizard and visual
        /// editor pairs in shape.
        /// </summary>
        public const string DataEntryCreateNewDocument = "DataEntry.CreateNewDocument";
        public const string DataEntryClose = "DataEntry.Close";
        public const string DataEntryLearnMore = "DataEntry.LearnMore";
		public const string DataEntryLicenseUpgradeSuccess = "DataEntry.License.Upgrade.Success";
		public const string DataEntryLicenseUpgradeNoSuccess = "DataEntry.License.Upgrade.NoSuccess";


		//SmartSheetApi Connectors
		public const string SmartSheetConnectorsGetAccessTokenFromServer = "SmartSheet.Connectors.Get.AccessTokenFromServer";
		public const string SmartSheetConnectorsGetWorkspaces = "SmartSheet.Connectors.Get.Workspaces";
        public const string SmartSheetConnectorsGetWorkspaceChildren = "SmartSheet.Connectors.Get.WorkspaceChildren";
		public const string SmartSheetConnectorsListReports = "SmartSheet.Connectors.List.Reports";
		public const string SmartSheetConnectorsGetReportName = "SmartSheet.Connectors.Get.ReportName";
		public const string SmartSheetConnectorsTryGetReport = "SmartSheet.Connectors.Try.GetReport";
		public const string SmartSheetConnectorsListSheets = "SmartSheet.Connectors.List.Sheets";
		public const string SmartSheetConnectorsGetSheetName = "SmartSheet.Connectors.Get.SheetName";
		public const string SmartSheetConnectorsGetSheet = "SmartSheet.Connectors.Get.Sheet";
		public const string SmartSheetConnectorsGetFolderChildren = "SmartSheet.Connectors.Get.FolderChildren";
		public const string SmartSheetConnectorsTryGetColumns = "SmartSheet.Connectors.Try.GetColumns";
		public const string SmartSheetConnectorsTryGetRows = "SmartSheet.Connectors.Try.GetRows";
		public const string SmartSheetConnectorsGetWorkingDays = "SmartSheet.Connectors.Get.WorkingDays";
		public const string SmartSheetConnectorsGetLengthOfDay = "SmartSheet.Connectors.Get.LengthOfDay";






		//Update - DownlaodPage
		public const string DownloadPageReleaseNotesHyperlink = "DownloadPage.ReleaseNotesHyperlink.Clicked";
		public const string DownloadPageDownloadButton = "DownloadPage.DownloadButton.Clicked";
		public const string DownloadPageOnDownloadCancelButton = "DownloadPage.OnDownload.CancelButton.Clicked";
		public const string DownloadPageOnFailedCancelButton = "DownloadPage.OnFailed.CancelButton.Clicked";
		public const string DownloadPageMinimizeWindowButton = "DownloadPage.MinimizeWindowButton.Clicked";
		public const string DownloadPageRetryButton = "DownloadPage.RetryButton.Clicked";
		public const string DownloadPageCloseButton = "DownloadPage.CloseButton.Clicked";
		/// <summary>
		/// Cancelling the download-location picker is recorded as a single-segment label with no
		/// page prefix.
		/// </summary>
		public const string SelectDownloadLocationCanceled = "SelectDownloadLocationCanceled";


		//NoInternetPage
		public const string NoInternetPageCloseButton = "NoInternetPage.CloseButton.Clicked";
		public const string NoInternetPageRetryButton = "NoInternetPage.RetryButton.Clicked";
		public const string NoInternetPageCancelButton = "NoInternetPage.CancelButton.Clicked";


		//UpdateModel
		public const string UpToDateModalCloseButton = "UpToDateModal.CloseButton.Clicked";
		public const string UpToDateModalReleaseNotesHyperlink = "UpToDateModal.ReleaseNotesHyperlink.Clicked";
		public const string OfflineModalCloseButton = "OfflineModal.CloseButton.Clicked";
		public const string OfflineModalReleaseNotesHyperlink = "OfflineModal.ReleaseNotesHyperlink.Clicked";
		public const string StylePaneExpandDownloadButton = "StylePane.ExpandDownloadButton.Clicked";

		//Critical Path
		public const string CriticalPathDisable = "VisualEditor.CriticalPathDisable";
		public const string CriticalPathEnable = "VisualEditor.CriticalPathEnable";
		//Dependencies
		public const string VisualEditorDependencyDisable = "VisualEditor.DependencyDisable";
		public const string VisualEditorDependencyEnable = "VisualEditor.DependencyEnable";
		public const string VisualEditorBaselineModuleDisable = "VisualEditor.BaselineModuleDisable";
		public const string VisualEditorBaselineModuleEnable = "VisualEditor.BaselineModuleEnable";
		/// <summary>
		/// Element actions form a grid of verb and element. Add, Delete and Hide each cover eight
		/// elements: dependency, milestone, sub-swimlane, milestone on task, swimlane, milestone on
		/// swimlane, task on swimlane and task. Duplicate covers seven, the same set without
		/// dependency.
		/// </summary>
		public const string VisualEditorAddDependency = "VisualEditor.Add.Dependency";
		public const string VisualEditorAddMilestone = "VisualEditor.Add.Milestone";
		public const string VisualEditorAddSubSwimlane = "VisualEditor.Add.SubSwimlane";
		public const string VisualEditorAddMilestoneOnTask = "VisualEditor.Add.Milestone.OnTask";
		public const string VisualEditorAddSwimlane = "VisualEditor.Add.Swimlane";
		public const string VisualEditorAddMilestoneOnSwimlane = "VisualEditor.Add.Milestone.OnSwimlane";
		public const string VisualEditorAddTaskOnSwimlane = "VisualEditor.Add.Task.OnSwimlane";
		public const string VisualEditorAddTask = "VisualEditor.Add.Task";
		public const string VisualEditorDeleteSubSwimlane = "VisualEditor.Delete.SubSwimlane";
		public const string VisualEditorDeleteDependency = "VisualEditor.Delete.Dependency";
		public const string VisualEditorDeleteMilestone = "VisualEditor.Delete.Milestone";
		public const string VisualEditorDeleteMilestoneOnTask = "VisualEditor.Delete.Milestone.OnTask";
		public const string VisualEditorDeleteSwimlane = "VisualEditor.Delete.Swimlane";
		public const string VisualEditorDeleteMilestoneOnSwimlane = "VisualEditor.Delete.Milestone.OnSwimlane";
		public const string VisualEditorDeleteTaskOnSwimlane = "VisualEditor.Delete.Task.OnSwimlane";
		public const string VisualEditorDeleteTask = "VisualEditor.Delete.Task";
		public const string VisualEditorDuplicateSubSwimlane = "VisualEditor.Duplicate.SubSwimlane";
		public const string VisualEditorDuplicateMilestone = "VisualEditor.Duplicate.Milestone";
		public const string VisualEditorDuplicateMilestoneOnTask = "VisualEditor.Duplicate.Milestone.OnTask";
		public const string VisualEditorDuplicateSwimlane = "VisualEditor.Duplicate.Swimlane";
		public const string VisualEditorDuplicateMilestoneOnSwimlane = "VisualEditor.Duplicate.Milestone.OnSwimlane";
		public const string VisualEditorDuplicateTaskOnSwimlane = "VisualEditor.Duplicate.Task.OnSwimlane";
		public const string VisualEditorDuplicateTask = "VisualEditor.Duplicate.Task";
		public const string VisualEditorHideSubSwimlane = "VisualEditor.Hide.SubSwimlane";
		public const string VisualEditorHideDependency = "VisualEditor.Hide.Dependency";
		public const string VisualEditorHideMilestone = "VisualEditor.Hide.Milestone";
		public const string VisualEditorHideMilestoneOnTask = "VisualEditor.Hide.Milestone.OnTask";
		public const string VisualEditorHideSwimlane = "VisualEditor.Hide.Swimlane";
		public const string VisualEditorHideMilestoneOnSwimlane = "VisualEditor.Hide.Milestone.OnSwimlane";
		public const string VisualEditorHideTaskOnSwimlane = "VisualEditor.Hide.Task.OnSwimlane";
		public const string VisualEditorHideTask = "VisualEditor.Hide.Task";
        /// <summary>
        /// Creating a document, learning more and the two license-upgrade outcomes are recorded
        /// here under VisualEditor.
        /// </summary>
        public const string VisualEditorCreateDocument = "VisualEditor.CreateDocument";
        public const string VisualEditorLearnMore = "VisualEditor.LearnMore";
		public const string VisualEditorLicenseUpgradeSuccess = "VisualEditor.License.Upgrade.Success";
		public const string VisualEditorLicenseUpgradeNoSuccess = "VisualEditor.License.Upgrade.NoSuccess";
		//Why Upgrade Dialog really need to seperete these to Swimeland and Milestone
		//because of User profiles We need separete action names for Swimlane

		public const string WhyUpgradeIntroSlides = "WhyUpgrade.IntroSlides";
		public const string WhyUpgradeUnknown = "WhyUpgrade.Unknown";
		public const string WhyUpgradeRowLimit = "WhyUpgrade.RowLimit";
		public const string WhyUpgradeVeElementsLimit = "WhyUpgrade.VisualEditor.ElementsLimit";
		public const string WhyUpgradeExcel = "WhyUpgrade.Excel";
		public const string WhyUpgradeMicrosoftProject = "WhyUpgrade.MsProject";
        public const string WhyUpgradeSmartSheet = "WhyUpgrade.SmartSheet";
		public const string WhyUpgradeJira = "WhyUpgrade.Jira";
        public const string WhyUpgradeWrike = "WhyUpgrade.Wrike";
        public const string WhyUpgradePrebuiltSwimlaneTemplates = "WhyUpgrade.PrebuiltSwimlane.Template";
		public const string WhyUpgradePmoUpgradeTemplates = "WhyUpgrade.ProPlus.Template";
		public const string WhyUpgradeGeneralPlusFeatures = "WhyUpgrade.GeneralPlusFeature";

		//Speciific Features Action


		public const string WhyUpgradeToProMicrosoftExcel = "WhyUpgradeToPro.MicrosoftExcel";
        public const string WhyUpgradeToProSwimlaneED = "WhyUpgradeToPro.SwimlaneED";
        public const string WhyUpgradeToProSwimlaneET = "WhyUpgradeToPro.SwimlaneET";
		public const string WhyUpgradeToProSubSwimlaneVe = "WhyUpgradeToPro.SubSwimlaneVe";
		public const string WhyUpgradeToProPrebuiltSwimlaneTemplates = "WhyUpgradeToPro.PrebuiltSwimlaneTemplate";
		public const string WhyUpgradeToProPlusTemplate = "WhyUpgradeToPro.ProPlusTemplate";
		public const string WhyUpgradeToProGeneralProFeature = "WhyUpgradeToPro.GeneralProFeature";
		public const string WhyUpgradeToProUnknown = "WhyUpgradeToPro.Unknown";

		//Speciific Features Action
		//Why Upgrade Dialog really need to seperete these to Swimeland and Milestone
		//because of User profiles We need separete action names for Swimlane
		public const string WhyUpgradeToProPlusIntroSlide = "WhyUpgradeToProPlus.IntroSlide";
        public const string WhyUpgradeToProPlusSubSwimlanesED = "WhyUpgradeToProPlus.SubSwimlanesED";
        public const string WhyUpgradeToProPlusSubSwimlanesET = "WhyUpgradeToProPlus.SubSwimlanesET";
		public const string WhyUpgradeToProPlusMultipleScales = "WhyUpgradeToProPlus.MutipleScales";
		public const string WhyUpgradeToProPlusProPlusTemplates = "WhyUpgradeToProPlus.ProPlusTemplate";
		public const string WhyUpgradeToProPlusDependencies = "WhyUpgradeToProPlus.Dependencies";
		public const string WhyUpgradeToProPlusGeneralProPlusFeature = "WhyUpgradeToProPlus.GeneralProPlusFeature";
		public const string WhyUpgradeToProPlusUnknown = "WhyUpgradeToProPlus.Unknown";


		//Speciific Features Action
		//Why Upgrade Dialog really need to seperete these to Swimeland and Milestone
		//because of User profiles We need separete action names for Swimlane
		public const string WhyUpgradeToExpertIntroSlide = "WhyUpgradeToExpert.IntroSlide";
        public const string WhyUpgradeToExpertMicrosoftProject = "WhyUpgradeToExpert.MicrosoftProject";
		public const string WhyUpgradeToExpertJiraImport = "WhyUpgradeToExpert.JiraImport";
		public const string WhyUpgradeToExpertSmartsheet = "WhyUpgradeToExpert.Smartsheet";
        public const string WhyUpgradeToExpertWrike = "WhyUpgradeToExpert.Wrike";
        public const string WhyUpgradeToExpertCustomThemes = "WhyUpgradeToExpert.CustomThemes";
        public const string WhyUpgradeToExpertCustomTemplates = "WhyUpgradeToExpert.CustomTemplates";
		public const string WhyUpgradeToExpertJiraMultiProject = "WhyUpgradeToExpert.JiraMultiProject";
		public const string WhyUpgradeToExpertBaselineED = "WhyUpgradeToExpert.BaselineED";
		public const string WhyUpgradeToExpertBaselineET = "WhyUpgradeToExpert.BaselineET";
		public const string WhyUpgradeToExpertBaselineImport = "WhyUpgradeToExpert.BaselineImport";
		public const string WhyUpgradeToExpertIGeneralExpertFeatures = "WhyUpgradeToExpert.GeneralExpertFeatures";
		public const string WhyUpgradeToExpertUnknown = "WhyUpgradeToExpert.Unknown";
		public const string WhyUpgradeToExpertRefresh = "WhyUpgradeToExpert.Refresh";


		#region DragAndDrop snipped
		// dargNdrop - powerPoint
		public const string PowerPointTimeBandDragDrop = "PowerPoint.TimeBand.DragDrop";

		// dragNdrop - visual editor
		//timeline elements
		public const string PowerPointMilestoneDragDrop = "PowerPoint.Milestone.DragDrop";
		public const string PowerPointTaskDragDrop = "PowerPoint.Task.DragDrop";
		public const string PowerPointClusterDragDrop = "PowerPoint.Cluster.DragDrop";

		//swimlaneElements
		public const string PowerPointSwimLaneDragDrop = "PowerPoint.SwimLane.DragDrop";
		public const string PowerPointSwimlaneTaskDragDrop = "PowerPoint.SwimLaneTask.DragDrop";
		public const string PowerPointSwimlaneMilestoneDragDrop = "PowerPoint.SwimLaneMilestone.DragDrop";
		public const string PowerPointGridLineDragDrop = "PowerPoint.GridLine.DragDrop";
		//AttachMilestone
		public const string PowerPointSwimLaneAttachedMilestoneDragDrop = "PowerPoint.SwimlaneAttachedMilestone.DragDrop";
		//SubSwimlane
		public const string PowerPointSwimLaneActivityDragDrop = "PowerPoint.SwimLaneActivity.DragDrop";
		public const string PowerPointActivityLineDragDrop = "PowerPoint.ActivityLine.DragDrop";

		//dependency
		public const string PowerPointDependencyDragDrop = "PowerPoint.Dependency.DragDrop";
		//any other unknown type, missing one
		public const string PowerPointUnknownDragDrop = "PowerPoint.Unknown.DragDrop";








		/// <summary>
		/// Visual editor drags are split by element and by kind of move. Horizontally, Vertically
		/// and Text separate moving along the time axis, moving across lanes and moving the label;
		/// Grouped marks several items moved together.
		/// </summary>
		public const string VisualEditorTimeBandDragDrop = "VisualEditor.TimeBand.DragDrop";
        public const string VisualEditorMilestoneHorizontallyDragDrop = "VisualEditor.Milestone.Horizontally.DragDrop";
        public const string VisualEditorMilestoneVerticallyDragDrop = "VisualEditor.Milestone.Vertically.DragDrop";
        public const string VisualEditorMilestoneTextDragDrop = "VisualEditor.Milestone.Text.DragDrop";

        /// <summary>
        /// Milestones on a task record only horizontal and vertical moves, with no text move.
        /// </summary>
        public const string VisualEditorMilestoneOnTaskHorizontallyDragDrop = "VisualEditor.MilestoneOnTask.Horizontally.DragDrop";
        public const string VisualEditorMilestoneOnTaskVerticallyDragDrop = "VisualEditor.MilestoneOnTask.Vertically.DragDrop";

        /// <summary>
        /// Tasks have four drag labels: text, grouped, horizontal and vertical.
        /// </summary>
        public const string VisualEditorTaskTextDragDrop = "VisualEditor.Task.Text.DragDrop";
        public const string VisualEditorTaskGroupedDragDrop = "VisualEditor.Task.Grouped.DragDrop";
        public const string VisualEditorTaskHorizontallyDragDrop = "VisualEditor.Task.Horizontally.DragDrop";
        public const string VisualEditorTaskVerticallyDragDrop = "VisualEditor.Task.Vertically.DragDrop";

        /// <summary>
        /// Swimlanes have a plain drag and a grouped drag. Their milestones and tasks below each
        /// have text, horizontal and vertical drags.
        /// </summary>
        public const string VisualEditorSwimlaneDragDrop = "VisualEditor.SwimLane.DragDrop";
		public const string VisualEditorSwimLaneGroupedDragDrop = "VisualEditor.Swimlane.Grouped.DragDrop";

		public const string VisualEditorSwimlaneMilestoneTextDragDrop = "VisualEditor.SwimlaneMilestone.Text.DragDrop";
        public const string VisualEditorSwimlaneMilestoneVerticallyDragDrop = "VisualEditor.SwimlaneMilestone.Vertically.DragDrop";
		public const string VisualEditorSwimlaneMilestoneHorizontallyDragDrop = "VisualEditor.SwimlaneMilestone.Horizontally.DragDrop";

		public const string VisualEditorSwimlaneTaskTextDragDrop = "VisualEditor.SwimlaneTask.Text.DragDrop";
		public const string VisualEditorSwimlaneTaskHorizontallyDragDrop = "VisualEditor.SwimlaneTask.Horizontally.DragDrop";
		public const string VisualEditorSwimlaneTaskVerticallyDragDrop = "VisualEditor.SwimlaneTask.Vertically.DragDrop";

        public const string VisualEditorSubSwimLaneDragDrop = "VisualEditor.SubSwimlane.DragDrop";


		/// <summary>
		/// ElementDragContainer labels add a segment for drags made through the drag container.
		/// They cover grouped and vertical moves of tasks, swimlanes, swimlane milestones and
		/// swimlane tasks.
		/// </summary>
		public const string VisualEditorElementDragContainerTaskGroupedDragDrop = "VisualEditor.ElementDragContainer.Task.Grouped.DragDrop";
        public const string VisualEditorElementDragContainerTaskVerticallyDragDrop = "VisualEditor.ElementDragContainer.Task.Vertically.DragDrop";
		public const string VisualEditorElementDragContainerSwimlaneGroupedDragDrop = "VisualEditor.ElementDragContainer.Swimlane.Grouped.DragDrop";

		public const string VisualEditorElementDragContainerSwimlaneMilestoneVerticallyDragDrop = "VisualEditor.ElementDragContainer.SwimlaneMilestone.Vertically.DragDrop";
		public const string VisualEditorElementDragContainerSwimlaneTaskVerticallyDragDrop = "VisualEditor.ElementDragContainer.SwimlaneTask.Vertically.DragDrop";

        /// <summary>
        /// The baseline is dragged only horizontally, so it has a single label.
        /// </summary>
        public const string VisualEditorBaselineHorizontallyDragDrop = "VisualEditor.Baseline.Horizontally.DragDrop";

		#endregion
		//UpgradeDialog
		public const string UpgradeDialogActivateButton = "UpgradeDialog.Activate";
		public const string UpgradeDialogPurchaseButton = "UpgradeDialog.Purchase";
		public const string UpgradeDialogLearnMoreButton = "UpgradeDialog.LearnMore";
		public const string UpgradeDialogCloseButton = "UpgradeDialog.Close";

		//StandardActivation Dialog
		public const string StandardActivationDialogCloseButton = "StandardActivationDialog.Close";
		public const string StandardActivationDialogPasteButton = "StandardActivationDialog.Paste";
		public const string StandardActivationDialogActivateButton = "StandardActivationDialog.Activate";
		public const string StandardActivationDialogManualActivateButton = "StandardActivationDialog.ManualActivate";
		public const string StandardActivationDialogBackButton = "StandardActivationDialog.Back";


		//Update Dialog
		public const string LicenseExpiredDialogRenewLicenseButton = "LicenseExpiredDialog.RenewLicense";
		public const string LicenseDisabledDialogLicenseDetailsButton = "LicenseDisabledDialog.LicenseDetails";
		public const string IncompatibleActivationKeyDialogUpgradeButton = "incompatibleActivationKeyDialog.Upgrade";
		public const string IncompatibleActivationKeyDialogDownloadPreviousVersionButton = "IncompatibleActivationKeyDialog.DownloadPreviousVersion";
		public const string InvalidActivationDialogBackButton = "InvalidActivationDialog.Back";


		//First Run Upgrade Dialog
		public const string FirstRunUpgradeDialogActivateButton = "FirstRunUpgradeDialog.Activate";
		public const string FirstRunUpgradeDialogPurchaseButton = "FirstRunUpgradeDialog.Purchase";
		public const string FirstRunUpgradeDialogDiscoverExpertPlanButton = "FirstRunUpgradeDialog.DiscoverExpertPlanButton";
		public const string FirstRunUpgradeDialogStartWithFreePlanButton = "FirstRunUpgradeDialog.StartWithFreePlan";


		//ManualActivationDialog
		public const string ManualActivationDialogPasteButton = "ManualActivationDialog.Paste";
		public const string ManualActivationDialogActivateButton = "ManualActivationDialog.Activate";
		public const string ManualActivationDialogGetOfflineKeyButton = "ManualActivationDialog.GetOfflineKey";
		public const string ManualActivationDialogBackButton = "ManualActivationDialog.Back";
		public const string ActivationDialogCloseButton = "ActivationDialog.Close";


        //New Variance setting

        //  What the user is seeing 

        //General > Sections > Timeline (Always Enabled) > Variance Display Settings
        public const string GeneralSettingsVarianceDisplaySettingsApplied = "GeneralSettings.VarianceDisplaySettings.Applied";
        public const string StylePaneVarianceDisplaySettingsShow = "StylePane.VarianceDisplaySettings.Show";
        public const string StylePaneVarianceDisplaySettingsDone = "StylePane.VarianceDisplaySettings.Done";

        //Variance - Tasks section 
        public const string DelayTaskSetVisibility = "Delay.Task.SetVisibility";
        public const string DelayTaskBaselineSetColor = "Delay.Task.Baseline.SetColor";
        public const string DelayTaskVarianceSetColor = "Delay.Task.Variance.SetColor";
        public const string DelayTaskBackgroundSetColor = "Delay.Task.Background.SetColor";
        public const string DelayTaskSetOutline = "Delay.Task.SetOutline";
        public const string DelayTaskTitleSetColor = "Delay.Task.Title.SetColor";

        public const string AdvanceTaskSetVisibility = "Advance.Task.SetVisibility";
        public const string AdvanceTaskBaselineSetColor = "Advance.Task.Baseline.SetColor";
        public const string AdvanceTaskVarianceSetColor = "Advance.Task.Variance.SetColor";
        public const string AdvanceTaskBackgroundSetColor = "Advance.Task.Background.SetColor";
        public const string AdvanceTaskSetOutline = "Advance.Task.SetOutline";
        public const string AdvanceTaskTitleSetColor = "Advance.Task.Title.SetColor";

        //Variance - Milestones section 
        public const string DelayMilestoneSetVisibility = "Delay.Milestone.SetVisibility";
        public const string DelayMilestoneVarianceSetColor = "Delay.Milestone.Variance.SetColor";
        public const string DelayMilestoneBackgroundSetColor = "Delay.Milestone.Background.SetColor";
        public const string DelayMilestoneSetOutline = "Delay.Milestone.SetOutline";
        public const string DelayMilestoneTitleSetColor = "Delay.Milestone.Title.SetColor";

        public const string AdvanceMilestoneSetVisibility = "Advance.Milestone.SetVisibility";
        public const string AdvanceMilestoneVarianceSetColor = "Advance.Milestone.Variance.SetColor";
        public const string AdvanceMilestoneBackgroundSetColor = "Advance.Milestone.Background.SetColor";
        public const string AdvanceMilestoneSetOutline = "Advance.Milestone.SetOutline";
        public const string AdvanceMilestoneTitleSetColor = "Advance.Milestone.Title.SetColor";

        // Style Pane
        public const string StylePaneVarianceToastNotificationDismissed = "StylePane.VarianceToastNotificationDismissed"; 


        //New ABL Flow
        public const string AblAccountLogin = "ABL.Account.Login";
        public const string AblCreateAccount = "ABL.Create.Account";
        public const string ContinueFreeWithoutAccount = "ABL.ContinueFreeWithoutAccount";
        public const string AblCreateAccountSuccess = "ABL.Create.Account.Success";
        public const string AblAccountLoginSuccess = "ABL.Account.Login.Success"; 
        /// <summary>
        /// This label's value ends in Date, separate from the Login.Success label before it.
        /// </summary>
        public const string AblAccountLoginDate = "ABL.Account.Login.Date";

        // from Style Pane
        public const string AblCreateAccountFromStylePaneClicked = "ABL.Create.Account.From.StylePane.Clicked";
        public const string AblCreateAccountFromStylePaneActionSuccess = "ABL.Create.Account.From.StylePane.Success";
        public const string AblAccountLoginFromStylePaneClicked = "ABL.Account.Login.From.StylePane.Clicked";
        public const string AblAccountLoginFromStylePaneActionSuccess = "ABL.Account.Login.From.StylePane.Success";


        // from Welcome Screen
        public const string AblCreateAccountFromWelcomeScreenClicked = "ABL.Create.Account.From.Welcome.Screen.Clicked";
        public const string AblCreateAccountFromWelcomeScreenActionSuccess = "ABL.Create.Account.From.Welcome.Screen.Success";
        public const string AblAccountLoginFromWelcomeScreenClicked = "ABL.Account.Login.From.Welcome.Screen.Clicked";
        public const string AblAccountLoginFromWelcomeScreenActionSuccess = "ABL.Account.Login.From.Welcome.Screen.Success";


        // from Ribbon
        public const string AblCreateAccountFromRibbonSuccess = "ABL.Create.Account.From.Ribbon.Success";
        public const string AblAccountLoginFromRibbonSuccess = "ABL.Account.Login.From.Ribbon.Success"; 


        // from legacy Welcome Screen
        public const string AblCreateAccountFromLegacyWelcomeScreenClicked = "ABL.Create.Account.From.Legacy.Welcome.Screen.Clicked";
        public const string AblCreateAccountFromLegacyWelcomeScreenActionSuccess = "ABL.Create.Account.From.Legacy.Welcome.Screen.Success";
        public const string AblAccountLoginFromLegacyWelcomeScreenClicked = "ABL.Account.Login.From.Legacy.Welcome.Screen.Clicked";
        public const string AblAccountLoginFromLegacyWelcomeScreenActionSuccess = "ABL.Account.Login.From.Legacy.Welcome.Screen.Success";

        /// <summary>
        /// This label ends in ContinueFreeWithoutAccountClicked as one segment. It is a different
        /// string from ABL.ContinueFreeWithoutAccount above, so the two are counted separately.
        /// </summary>
        public const string ContinueFreeWithoutAccountClicked = "ABL.ContinueFreeWithoutAccountClicked";

        // ReSharper restore InconsistentNaming

    }
}
