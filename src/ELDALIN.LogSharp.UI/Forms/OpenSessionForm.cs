/*
 * Shows three linked lists: categories, the log sources in the selected category, and the sessions
 * of the selected source. Selecting a category refills the sources, and selecting a source refills
 * the sessions. Double-clicking a session hands the category, source and session to the controller
 * and sets DialogResult to OK. The data comes from AppFacade.Host.ConnectivityService: loadAllData
 * reloads its settings and rebuilds the lists, and closing the form saves them. Each delete
 * handler records the highest removed index before the list is rebuilt, then selects a neighbour
 * of that position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Common.UI;
using ELDALIN.LogSharp.Common.UI.Controls;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.UI.Controllers;
using ELDALIN.LogSharp.UI.Controls;
using ELDALIN.LogSharp.UI.Properties;

namespace ELDALIN.LogSharp.UI.Forms {
	public class OpenSessionForm : Form {
		readonly OpenSessionFormController m_openSessionController;

		/// <summary>
		/// Set by appCustomListBox_SelectedItemChanged to the source last selected.
		/// </summary>
		private ILogSource mLogSourceSelected;
		/// <summary>
		/// generateCategoryName appends m_counterOfCategoryPosfix to this prefix. The counter only
		/// grows for the lifetime of the shared instance.
		/// </summary>
		private String m_categoryPrefix = "New Category";
		private Int32 m_counterOfCategoryPosfix = 1;

		/// <summary>
		/// Updated only when the category selection becomes non-null, so it keeps the last chosen
		/// category after the selection is cleared. Passed to LoadSession when a session is
		/// double-clicked.
		/// </summary>
		private ILogCategory m_logCategorySelected;
		private ILogSession m_logSessionSelected;
		/// <summary>
		/// Set by loadAllData to whichever category SelectFirstItem left selected.
		/// </summary>
		private ILogCategory m_logCategoryDefualt;

		/// <summary>
		/// Lock object guarding the lazy creation of s_instance in Instance.
		/// </summary>
		static object m_objSync = new Object();
		static OpenSessionForm s_instance = null;

		/// <summary>
		/// The designer code wires the button handlers. The list events are wired here, after
		/// InitializeComponent has created the list controls.
		/// </summary>
		private OpenSessionForm() {
			InitializeComponent();
			m_openSessionController = new OpenSessionFormController(this);

			categoriesCustomListBox.SelectedItemChanged += categoriesCustomListBox_SelectedItemChanged;
			categoriesCustomListBox.ItemEdited += categoriesCustomListBox_ItemEdited;

			appCustomListBox.SelectedItemChanged += appCustomListBox_SelectedItemChanged;
			appCustomListBox.ItemDoubleClick += appCustomListBox_ItemDoubleClick;

			sessionsCustomListBox.ItemDoubleClick += sessionsCustomListBox_ItemDoubleClick;
			categoriesCustomListBox.ItemsIcon = Resources.Category;
			appCustomListBox.ItemsIcon = Resources.Source;
			sessionsCustomListBox.ItemsIcon = Resources.Session;
		}

		/// <summary>
		/// Opens the source's LogDirectory with Process.Start, but only if the directory exists.
		/// Any failure, including a cast failure, is logged and not shown to the user.
		/// </summary>
		private void appCustomListBox_ItemDoubleClick(object sender, ELDALIN.LogSharp.Common.EventArgs<CustomListItemEx> e) {
			try {
				ProgramListItemEx programListItemEx = (ProgramListItemEx)e.Value;
				if (Directory.Exists(programListItemEx.Tag.LogDirectory)) {
					Process.Start(programListItemEx.Tag.LogDirectory);
				}
			} catch (Exception ex) {
				AppFacade.Host.AppService.Log("HandleDoubleClickAction - Failed to open the folder!.", ex);
			}
		}

		private void addCategoryButton_Click(object sender, EventArgs e) {
			addNewCategory();
		}

		private void removeCategoryButton_Click(object sender, EventArgs e) {
			removeSelectedCategories();
		}

		/// <summary>
		/// Removes every selected category through the controller. The neighbour to reselect is
		/// chosen before loadAllData clears and refills the list, because the indices refer to the
		/// list as it was before the deletion.
		/// </summary>
		private void removeSelectedCategories() {
			Int32 lastDeletedIndex = -1;
			foreach (CustomListItemEx selectedItem in categoriesCustomListBox.SelectedItems) {
				ILogCategory selectedCategory = getCategoryFromItem(selectedItem);
				lastDeletedIndex = Math.Max(lastDeletedIndex, categoriesCustomListBox.Items.IndexOf(selectedItem));
				m_openSessionController.RemoveCategory(selectedCategory);
			}

			CustomListItemEx itemToSelectAfterDeletion = GetItemToSelectAfterDeletion(categoriesCustomListBox, lastDeletedIndex);
			loadAllData();
			if (itemToSelectAfterDeletion != null) {
				categoriesCustomListBox.SelectedItem =  itemToSelectAfterDeletion;
			}
		}

		/// <summary>
		/// Prefers the item after the last deleted index, else the one before it, using indices of
		/// the list before reload. With 5 items and index 2 it returns item 3; with index 4 it
		/// returns item 3; with 1 item and index 0 it returns null; with index -1 and a non-empty
		/// list it returns item 0.
		/// </summary>
		private CustomListItemEx GetItemToSelectAfterDeletion(CustomListBoxUserControl customListBox, Int32 lastDeletedIndex) {
			CustomListItemEx itemToSelect = null;
			if (customListBox.Items.Count - 1 > lastDeletedIndex) {
				itemToSelect = customListBox.Items[lastDeletedIndex + 1];
			} else if (lastDeletedIndex > 0) {
				itemToSelect = customListBox.Items[lastDeletedIndex - 1];
			}
			return itemToSelect;
		}

		/// <summary>
		/// The category item is saved before loadAllData, which selects the first category. It is
		/// then restored so the source list shown matches the category the sources were removed
		/// from.
		/// </summary>
		private void removeSelectedPrograms() {
			ILogCategory selectedCategory = getCategoryFromItem(categoriesCustomListBox.SelectedItem);
			Int32 lastDeletedIndex = -1;
			foreach (CustomListItemEx selectedItem in appCustomListBox.SelectedItems) {
				ILogSource selectedProgram = getProgramFromItem(selectedItem);
				lastDeletedIndex = Math.Max(lastDeletedIndex, appCustomListBox.Items.IndexOf(selectedItem));
				m_openSessionController.RemoveProgram(selectedCategory, selectedProgram);
			}

			CustomListItemEx itemToSelectAfterDeletion = GetItemToSelectAfterDeletion(appCustomListBox, lastDeletedIndex);
			CustomListItemEx categoryItem = categoriesCustomListBox.SelectedItem;
			loadAllData();
			categoriesCustomListBox.SelectedItem = categoryItem;
			if (itemToSelectAfterDeletion != null) {
				appCustomListBox.SelectedItem = itemToSelectAfterDeletion;
				}
			}

		/// <summary>
		/// Loads the first of the selected sessions, which may differ from the double-clicked
		/// e.Value. It also passes m_logCategorySelected rather than the current selection.
		/// </summary>
		private void sessionsCustomListBox_ItemDoubleClick(object sender, ELDALIN.LogSharp.Common.EventArgs<CustomListItemEx> e) {
			if (e.Value != null) {
				m_logSessionSelected = SelectedSessions[0];
				m_openSessionController.LoadSession(m_logCategorySelected, SelectedProgram, SelectedSessions[0]);
				this.DialogResult = DialogResult.OK;
				BtnDeleteSession.Enabled = true;
			} else {
				BtnDeleteSession.Enabled = false;
			}
		}

		/// <summary>
		/// The remove and refresh buttons are enabled only while a source is selected.
		/// </summary>
		private void appCustomListBox_SelectedItemChanged(object sender, ELDALIN.LogSharp.Common.EventArgs<CustomListItemEx> e) {
			if (e.Value != null) {
				ILogSource selectedProgram = getProgramFromItem(e.Value);
				getProgramFromItem(e.Value);
				loadSessions(selectedProgram);
				BtnRemoveProgram.Enabled = true;
				btnRefreshSession.Enabled = true;
				mLogSourceSelected = selectedProgram;

				loadSessions(selectedProgram);
			} else {
				BtnRemoveProgram.Enabled = false;
				btnRefreshSession.Enabled = false;
			}
		}

		/// <summary>
		/// e.Value2 is the new text. The controller receives the category's current name as the old
		/// name.
		/// </summary>
		private void categoriesCustomListBox_ItemEdited(object sender, ELDALIN.LogSharp.Common.EventArgs<CustomListItemEx, string> e) {
			renameCategory(getCategoryFromItem(e.Value), e.Value2);
		}

		/// <summary>
		/// The remove and add-source buttons are enabled only while a category is selected.
		/// </summary>
		private void categoriesCustomListBox_SelectedItemChanged(object sender, ELDALIN.LogSharp.Common.EventArgs<CustomListItemEx> e) {
			if (categoriesCustomListBox.SelectedItem != null) {
				m_logCategorySelected = getCategoryFromItem(categoriesCustomListBox.SelectedItem);
				loadPrograms(m_logCategorySelected);
				BtnremoveCategoryButton.Enabled = true;
				BtnAddApplication.Enabled = true;
				BtnremoveCategoryButton.Enabled = true;
			} else {
				BtnremoveCategoryButton.Enabled = false;
				BtnAddApplication.Enabled = false;
				BtnremoveCategoryButton.Enabled = false;
			}

		}

		/// <summary>
		/// Gets the OpenSessionForm instance.
		/// </summary>
		public static OpenSessionForm Instance {
			// The lock makes sure only one form is created even if Instance is read from several
			// threads at once.
			get {
				lock (m_objSync) {
					if (s_instance == null) {
						s_instance = new OpenSessionForm();
					}
					return s_instance;
				}
			}
		}

		/// <summary>
		/// Reloads the stored settings so that CategoryList reflects what is saved.
		/// </summary>
		private void init() {
			AppFacade.Host.ConnectivityService.LoadSettings();
		}

		private void OpenSessionForm_Shown(object sender, EventArgs e) {
			loadAllData();
		}

		/// <summary>
		/// init must run before CategoryList is read. The programs are loaded explicitly for the
		/// first category after it is selected.
		/// </summary>
		private void loadAllData() {
			init();
			loadCategories(AppFacade.Host.ConnectivityService.CategoryList);
			categoriesCustomListBox.SelectFirstItem();
			m_logCategoryDefualt = getCategoryFromItem(categoriesCustomListBox.SelectedItem);
			loadPrograms(m_logCategoryDefualt);
		}

		/// <summary>
		/// A null input leaves the list empty with no reselection. Otherwise the categories are
		/// sorted by name, and the loop tries to restore the previous index, stepping down while an
		/// assignment does not take effect. For example, with old index 4 and 3 items, it tries 4,
		/// then 3, then settles on 2.
		/// </summary>
		private void loadCategories(IEnumerable<ILogCategory> p_listLogCategories) {
			Int32 lastSelectedIndex = categoriesCustomListBox.SelectedItemIndex;
			categoriesCustomListBox.Clear();
			if (p_listLogCategories == null) {
				return;
			}

			List<ILogCategory> categoryList = new List<ILogCategory>(p_listLogCategories);
			categoryList.Sort(new LogCategoryComparer());
			foreach (ILogCategory category in categoryList) {
				CategoryListItemEx categoryListItemEx = new CategoryListItemEx(category);
				categoriesCustomListBox.AddItem(categoryListItemEx);
			}

			while (lastSelectedIndex >= 0 && categoriesCustomListBox.SelectedItemIndex != lastSelectedIndex) {
				categoriesCustomListBox.SelectedItemIndex = lastSelectedIndex;
				if (categoriesCustomListBox.SelectedItemIndex != lastSelectedIndex) {
					lastSelectedIndex--;
				}
			}
		}

		/// <summary>
		/// Returns null for null input. A non-category item throws InvalidCastException. The two
		/// helpers below follow the same pattern.
		/// </summary>
		private ILogCategory getCategoryFromItem(Object item) {
			if (item == null) {
				return null;
			}

			return ((CategoryListItemEx)item).Tag;
		}

		private ILogSource getProgramFromItem(Object item) {
			if (item == null) {
				return null;
			}

			return ((ProgramListItemEx)item).Tag;
		}

		private ILogSession getSessionFromItem(Object item) {
			if (item == null) {
				return null;
			}

			return ((SessionListItemEx)item).Tag;
		}

		/// <summary>
		/// Clears the sources and shows the sessions of the category's first source, although no
		/// source item becomes selected. An empty or null category clears the sessions.
		/// </summary>
		public void loadPrograms(ILogCategory p_logCategory) {
			appCustomListBox.Clear();
			if (p_logCategory != null) {
				foreach (ILogSource logSource in p_logCategory.ProgramList) {
					ProgramListItemEx programListItemEx = new ProgramListItemEx(logSource);
					appCustomListBox.AddItem(programListItemEx);
				}

				if (p_logCategory.ProgramList.Count > 0) {
					loadSessions(p_logCategory.ProgramList[0]);
				} else {
					loadSessions(null);
				}
			}
				else{
				loadSessions(null);

			}
		}

		/// <summary>
		/// The new item is appended unsorted and then selected, which raises SelectedItemChanged
		/// and loads its (empty) sources. The sorted order returns on the next loadCategories.
		/// </summary>
		private void addNewCategory() {
			clearUI();
			DeselectAllCategories();
			String categoryName = generateCategoryName();
			ILogCategory logCategory = AppFacade.Host.ConnectivityService.AddLogCategory(categoryName);
			CategoryListItemEx categoryListItemEx = new CategoryListItemEx(logCategory);
			categoriesCustomListBox.AddItem(categoryListItemEx);
			categoriesCustomListBox.SelectedItem = categoryListItemEx;
		}

		/// <summary>
		/// Tries names until the service reports none existing: "New Category1", then "New
		/// Category2", and so on. The post-increment makes the next call start after the last
		/// number tried.
		/// </summary>
		private String generateCategoryName() {
			String categoryToAdd;
			do {
				categoryToAdd = m_categoryPrefix + m_counterOfCategoryPosfix++;
			} while (AppFacade.Host.ConnectivityService.IsCategoryExists(categoryToAdd));
			return categoryToAdd;
		}

		/// <summary>
		/// Only a single dropped path is accepted. Multiple paths are ignored, and failures are
		/// logged and reported to the user.
		/// </summary>
		private void panelProgramsFolder_DragDrop(object sender, DragEventArgs e) {
			try {
				string[] sourceArray = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (sourceArray != null && sourceArray.Length == 1) {
					string path = sourceArray[0];
					createNewSourceFromPath(path);
				}
			} catch (Exception ex) {
				AppFacade.Host.AppService.Log("Failed to do the drag n drop operation.", ex);
				UiHelper.ShowUserError("Failed to complete the drag&drop operation! The selected file\\folder is not supported.");
			}
		}

		/// <summary>
		/// Returns false without a message when the service returns null. Exceptions are traced and
		/// shown in a message box. The new source is appended and its sessions are shown, but the
		/// source is not selected.
		/// </summary>
		private Boolean createNewSourceFromPath(String path) {
			try {
				ILogSource newSource = AppFacade.Host.ConnectivityService.AddSourceToCategory(path, SelectedCategory);
				if (newSource != null) {
					ProgramListItemEx programListItemEx = new ProgramListItemEx(newSource);
					appCustomListBox.AddItem(programListItemEx);
					loadSessions(newSource);
					return true;
				}
				return false;
			} catch (Exception ex) {
				Trace.WriteLine(String.Format("Failed to create program from Path: '{0}' Exception:'{1}'", path, ex));
				MessageBox.Show("Failed to add a program to the selected category!");
				return false;
			}
		}

		/// <summary>
		/// Sets a drop effect only for file drops. Other data keeps the default effect, so the drop
		/// is refused.
		/// </summary>
		private void panelProgramsFolder_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false)) {
				e.Effect = DragDropEffects.All;
			}
		}

		private void clearUI() {
			appCustomListBox.Clear();
			sessionsCustomListBox.Clear();
			appCustomListBox.Clear();
		}

		private void DeselectAllCategories() {
			categoriesCustomListBox.DeselectAll();
		}

		private void renameCategory(ILogCategory category, string newName) {
			m_openSessionController.RenameCategory(category.Name, newName);
		}

		/// <summary>
		/// pPathFilter uses the OpenFileDialog "description|pattern" format.
		/// </summary>
		private void addSourceToFavoriteSorcesForm(string pPathFilter) {
			ofdBrowseForLog.Filter = pPathFilter;

			if (ofdBrowseForLog.ShowDialog() == DialogResult.OK) {
				string path = ofdBrowseForLog.FileName;
				try {
					createNewSourceFromPath(path);
				} catch (Exception ex) {
					Trace.WriteLine("Failed to add the new program " + ex);
				}
			}
		}

		private void toolStripItemProgramRename_Click(object sender, EventArgs e) { }

		private ILogCategory SelectedCategory {
			get {
				if (categoriesCustomListBox.SelectedItem != null) {
					return getCategoryFromItem(categoriesCustomListBox.SelectedItem);
				}
				return null;
			}
		}

		private ILogSource SelectedProgram {
			get {
				if (appCustomListBox.SelectedItem != null) {
					return getProgramFromItem(appCustomListBox.SelectedItem);
				}
				return null;
			}
		}

		/// <summary>
		/// Returns null, not an empty list, when nothing is selected. Callers check for null before
		/// indexing.
		/// </summary>
		private List<ILogSession> SelectedSessions {
			get {
				if (sessionsCustomListBox.SelectedItem != null) {
					List<ILogSession> sessions = new List<ILogSession>();
					foreach (SessionListItemEx sessionListItemEx in sessionsCustomListBox.SelectedItems) {
						sessions.Add(getSessionFromItem(sessionListItemEx));
					}
					return sessions;
				}
				return null;
			}
		}

		/// <summary>
		/// Saves the settings on every close, including a close triggered by double-clicking a
		/// session or by Escape.
		/// </summary>
		private void OpenSessionForm_Closing(object sender, CancelEventArgs e) {
			AppFacade.Host.AppService.Log(@"[OpenSessionForm_Closing] - Saving all categories");
			AppFacade.Host.ConnectivityService.SaveSettings();
		}

		/// <summary>
		/// BeginLoadData and EndLoadData bracket the refill. Debug.Assert fires only in debug
		/// builds, while the null check still guards release builds.
		/// </summary>
		private void loadSessions(ILogSource pLogSource) {
			sessionsCustomListBox.BeginLoadData();
			sessionsCustomListBox.Clear();
			if (pLogSource != null) {
				IList<ILogSession> fileSessionList = pLogSource.GetSessions();
				Debug.Assert(fileSessionList != null);
				if (fileSessionList != null) {
					foreach (ILogSession session in fileSessionList) {
						SessionListItemEx sessionListItemEx = new SessionListItemEx(session);
						sessionsCustomListBox.AddItem(sessionListItemEx);
					}
				}
			}
			sessionsCustomListBox.EndLoadData();
		}

		private void addApplicationButton_Click(object sender, EventArgs e) {
			addSourceToFavoriteSorcesForm("Log# files (*.log#)|*.log#");
		}

		private void BtnRemoveProgram_Click(object sender, EventArgs e) {
			removeSelectedPrograms();
		}

		private void btnRefreshSession_Click(object sender, EventArgs e) {
			loadSessions(SelectedProgram);
		}

		/// <summary>
		/// After confirmation, each selected session is deleted through the service, using the
		/// current category and source. The neighbour is picked from the old list, and then the
		/// sessions are reloaded.
		/// </summary>
		private void BtnDeleteSession_Click(object sender, EventArgs e) {
			List<ILogSession> selectedSessions = SelectedSessions;

			if (selectedSessions != null) {
				Int32 lastDeletedIndex = -1;
				if (MessageBox.Show("Are you sure you want to permanently delete the selected session\\s?", String.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK) {
					foreach (CustomListItemEx selectedItem in sessionsCustomListBox.SelectedItems) {
						ILogSession selectedSession = getSessionFromItem(selectedItem);
						lastDeletedIndex = Math.Max(lastDeletedIndex, sessionsCustomListBox.Items.IndexOf(selectedItem));
						AppFacade.Host.ConnectivityService.DeleteSessionPermanent(SelectedCategory, SelectedProgram, selectedSession);
					}

					CustomListItemEx itemToSelectAfterDeletion = GetItemToSelectAfterDeletion(sessionsCustomListBox, lastDeletedIndex);
					loadSessions(SelectedProgram);
					if (itemToSelectAfterDeletion != null) {
						sessionsCustomListBox.SelectedItem = itemToSelectAfterDeletion;
					}
				}
			}
		}

		/// <summary>
		/// Because KeyPreview is set, the form receives Escape before its child controls do.
		/// </summary>
		private void OpenSessionForm_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the categories panel on the left and a container holding sources above sessions,
		/// separated by splitters. It also wires the button, drag and form events.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenSessionForm));
			this.panelCategories = new Panel();
			this.categoriesPanelExtended = new PanelExtended();
			this.btnAddCategory = new Button();
			this.BtnremoveCategoryButton = new Button();
			this.panelProgramsFolder = new Panel();
			this.appPanelExtended = new PanelExtended();
			this.BtnRemoveProgram = new Button();
			this.BtnAddApplication = new Button();
			this.panelSessions = new Panel();
			this.sessionsPanelExtended = new PanelExtended();
			this.btnRefreshSession = new Button();
			this.BtnDeleteSession = new Button();
			this.ProgramfolderBrowserApplication = new FolderBrowserDialog();
			this.panelContainer = new Panel();
			this.splitterSessionProgram = new Splitter();
			this.splitterCategoriesContainer = new Splitter();
			this.ofdBrowseForLog = new OpenFileDialog();
			this.toolTip = new ToolTip(this.components);
			this.appCustomListBox = new CustomListBoxUserControl();
			this.sessionsCustomListBox = new CustomListBoxUserControl();
			this.categoriesCustomListBox = new CustomListBoxUserControl();
			this.panelCategories.SuspendLayout();
			this.categoriesPanelExtended.SuspendLayout();
			this.panelProgramsFolder.SuspendLayout();
			this.appPanelExtended.SuspendLayout();
			this.panelSessions.SuspendLayout();
			this.sessionsPanelExtended.SuspendLayout();
			this.panelContainer.SuspendLayout();
			this.SuspendLayout();
			//
			// panelCategories
			//
			this.panelCategories.Controls.Add(this.categoriesPanelExtended);
			this.panelCategories.Dock = DockStyle.Left;
			this.panelCategories.Location = new Point(0, 0);
			this.panelCategories.Name = "panelCategories";
			this.panelCategories.Size = new Size(210, 377);
			this.panelCategories.TabIndex = 1;
			//
			// categoriesPanelExtended
			//
			this.categoriesPanelExtended.Border = true;
			this.categoriesPanelExtended.BorderColor = Settings.Default.BorderLineColor;
			this.categoriesPanelExtended.BorderWidth = 1;
			this.categoriesPanelExtended.Caption = true;
			this.categoriesPanelExtended.CaptionBeginColor = Settings.Default.CaptionBeginColor;
			this.categoriesPanelExtended.CaptionEndColor = Settings.Default.CaptionEndColor;
			this.categoriesPanelExtended.CaptionGradientDirection = LinearGradientMode.Vertical;
			this.categoriesPanelExtended.CaptionHeight = 24;
			this.categoriesPanelExtended.CaptionText = "Categories";
			this.categoriesPanelExtended.CaptionTextAlignment = StringAlignment.Near;
			this.categoriesPanelExtended.CaptionTextColor = Color.FromArgb(0, 0, 0);
			this.categoriesPanelExtended.CollapseTo = CollapseType.Top;
			this.categoriesPanelExtended.Controls.Add(this.btnAddCategory);
			this.categoriesPanelExtended.Controls.Add(this.BtnremoveCategoryButton);
			this.categoriesPanelExtended.Controls.Add(this.categoriesCustomListBox);
			this.categoriesPanelExtended.DataBindings.Add(new Binding("CaptionBeginColor", Settings.Default, "CaptionBeginColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.categoriesPanelExtended.DataBindings.Add(new Binding("CaptionEndColor", Settings.Default, "CaptionEndColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.categoriesPanelExtended.DataBindings.Add(new Binding("GradientStart", Settings.Default, "PanelStartColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.categoriesPanelExtended.DataBindings.Add(new Binding("GradientEnd", Settings.Default, "PanelEndColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.categoriesPanelExtended.Dock = DockStyle.Fill;
			this.categoriesPanelExtended.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			this.categoriesPanelExtended.GradientDirection = LinearGradientMode.Vertical;
			this.categoriesPanelExtended.GradientEnd = Settings.Default.PanelEndColor;
			this.categoriesPanelExtended.GradientStart = Settings.Default.PanelStartColor;
			this.categoriesPanelExtended.IconVisible = false;
			this.categoriesPanelExtended.IsCollapsed = false;
			this.categoriesPanelExtended.Location = new Point(0, 0);
			this.categoriesPanelExtended.Name = "categoriesPanelExtended";
			this.categoriesPanelExtended.Padding = new Padding(1, 24, 1, 1);
			this.categoriesPanelExtended.PanelIcon = null;
			this.categoriesPanelExtended.Size = new Size(210, 377);
			this.categoriesPanelExtended.Style = BorderStyleEx.Flat;
			this.categoriesPanelExtended.TabIndex = 2;
			this.categoriesPanelExtended.TextAntialias = true;
			//
			// btnAddCategory
			//
			this.btnAddCategory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnAddCategory.BackColor = Color.Transparent;
			this.btnAddCategory.Image = Resources.category_add;
			this.btnAddCategory.Location = new Point(158, 0);
			this.btnAddCategory.Name = "btnAddCategory";
			this.btnAddCategory.Size = new Size(24, 24);
			this.btnAddCategory.TabIndex = 4;
			this.toolTip.SetToolTip(this.btnAddCategory, "Add a new category");
			this.btnAddCategory.UseVisualStyleBackColor = false;
			this.btnAddCategory.Click += new EventHandler(this.addCategoryButton_Click);
			//
			// BtnremoveCategoryButton
			//
			this.BtnremoveCategoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.BtnremoveCategoryButton.BackColor = Color.Transparent;
			this.BtnremoveCategoryButton.Image = Resources.CategoryRemove;
			this.BtnremoveCategoryButton.Location = new Point(182, 0);
			this.BtnremoveCategoryButton.Name = "BtnremoveCategoryButton";
			this.BtnremoveCategoryButton.Size = new Size(24, 24);
			this.BtnremoveCategoryButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.BtnremoveCategoryButton, "Remove selected category");
			this.BtnremoveCategoryButton.UseVisualStyleBackColor = false;
			this.BtnremoveCategoryButton.Click += new EventHandler(this.removeCategoryButton_Click);
			//
			// panelProgramsFolder
			//
			this.panelProgramsFolder.AllowDrop = true;
			this.panelProgramsFolder.Controls.Add(this.appPanelExtended);
			this.panelProgramsFolder.Dock = DockStyle.Fill;
			this.panelProgramsFolder.Location = new Point(0, 0);
			this.panelProgramsFolder.Name = "panelProgramsFolder";
			this.panelProgramsFolder.Size = new Size(418, 174);
			this.panelProgramsFolder.TabIndex = 2;
			this.panelProgramsFolder.DragDrop += new DragEventHandler(this.panelProgramsFolder_DragDrop);
			this.panelProgramsFolder.DragEnter += new DragEventHandler(this.panelProgramsFolder_DragEnter);
			//
			// appPanelExtended
			//
			this.appPanelExtended.Border = true;
			this.appPanelExtended.BorderColor = Settings.Default.BorderLineColor;
			this.appPanelExtended.BorderWidth = 1;
			this.appPanelExtended.Caption = true;
			this.appPanelExtended.CaptionBeginColor = Settings.Default.CaptionBeginColor;
			this.appPanelExtended.CaptionEndColor = Settings.Default.CaptionEndColor;
			this.appPanelExtended.CaptionGradientDirection = LinearGradientMode.Vertical;
			this.appPanelExtended.CaptionHeight = 24;
			this.appPanelExtended.CaptionText = "Sources";
			this.appPanelExtended.CaptionTextAlignment = StringAlignment.Near;
			this.appPanelExtended.CaptionTextColor = Color.FromArgb(0, 0, 0);
			this.appPanelExtended.CollapseTo = CollapseType.Top;
			this.appPanelExtended.Controls.Add(this.BtnRemoveProgram);
			this.appPanelExtended.Controls.Add(this.appCustomListBox);
			this.appPanelExtended.Controls.Add(this.BtnAddApplication);
			this.appPanelExtended.DataBindings.Add(new Binding("CaptionBeginColor", Settings.Default, "CaptionBeginColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.appPanelExtended.DataBindings.Add(new Binding("CaptionEndColor", Settings.Default, "CaptionEndColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.appPanelExtended.DataBindings.Add(new Binding("GradientStart", Settings.Default, "PanelStartColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.appPanelExtended.DataBindings.Add(new Binding("GradientEnd", Settings.Default, "PanelEndColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.appPanelExtended.Dock = DockStyle.Fill;
			this.appPanelExtended.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			this.appPanelExtended.GradientDirection = LinearGradientMode.Vertical;
			this.appPanelExtended.GradientEnd = Settings.Default.PanelEndColor;
			this.appPanelExtended.GradientStart = Settings.Default.PanelStartColor;
			this.appPanelExtended.IconVisible = false;
			this.appPanelExtended.IsCollapsed = false;
			this.appPanelExtended.Location = new Point(0, 0);
			this.appPanelExtended.Name = "appPanelExtended";
			this.appPanelExtended.Padding = new Padding(1, 24, 1, 1);
			this.appPanelExtended.PanelIcon = null;
			this.appPanelExtended.Size = new Size(418, 174);
			this.appPanelExtended.Style = BorderStyleEx.Flat;
			this.appPanelExtended.TabIndex = 3;
			this.appPanelExtended.TextAntialias = true;
			//
			// BtnRemoveProgram
			//
			this.BtnRemoveProgram.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.BtnRemoveProgram.BackColor = Color.Transparent;
			this.BtnRemoveProgram.Image = Resources.RemoveSource;
			this.BtnRemoveProgram.Location = new Point(390, 0);
			this.BtnRemoveProgram.Name = "BtnRemoveProgram";
			this.BtnRemoveProgram.Size = new Size(24, 24);
			this.BtnRemoveProgram.TabIndex = 5;
			this.toolTip.SetToolTip(this.BtnRemoveProgram, "Remove selected log source(s)");
			this.BtnRemoveProgram.UseVisualStyleBackColor = false;
			this.BtnRemoveProgram.Click += new EventHandler(this.BtnRemoveProgram_Click);
			//
			// BtnAddApplication
			//
			this.BtnAddApplication.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.BtnAddApplication.BackColor = Color.Transparent;
			this.BtnAddApplication.Image = Resources.AddSource;
			this.BtnAddApplication.Location = new Point(366, 0);
			this.BtnAddApplication.Name = "BtnAddApplication";
			this.BtnAddApplication.Size = new Size(24, 24);
			this.BtnAddApplication.TabIndex = 4;
			this.toolTip.SetToolTip(this.BtnAddApplication, "Add a new log source");
			this.BtnAddApplication.UseVisualStyleBackColor = false;
			this.BtnAddApplication.Click += new EventHandler(this.addApplicationButton_Click);
			//
			// panelSessions
			//
			this.panelSessions.Controls.Add(this.sessionsPanelExtended);
			this.panelSessions.Dock = DockStyle.Bottom;
			this.panelSessions.Location = new Point(0, 177);
			this.panelSessions.Name = "panelSessions";
			this.panelSessions.Size = new Size(418, 200);
			this.panelSessions.TabIndex = 3;
			//
			// sessionsPanelExtended
			//
			this.sessionsPanelExtended.Border = true;
			this.sessionsPanelExtended.BorderColor = Settings.Default.BorderLineColor;
			this.sessionsPanelExtended.BorderWidth = 1;
			this.sessionsPanelExtended.Caption = true;
			this.sessionsPanelExtended.CaptionBeginColor = Settings.Default.CaptionBeginColor;
			this.sessionsPanelExtended.CaptionEndColor = Settings.Default.CaptionEndColor;
			this.sessionsPanelExtended.CaptionGradientDirection = LinearGradientMode.Vertical;
			this.sessionsPanelExtended.CaptionHeight = 24;
			this.sessionsPanelExtended.CaptionText = "Sessions";
			this.sessionsPanelExtended.CaptionTextAlignment = StringAlignment.Near;
			this.sessionsPanelExtended.CaptionTextColor = Color.FromArgb(0, 0, 0);
			this.sessionsPanelExtended.CollapseTo = CollapseType.Top;
			this.sessionsPanelExtended.Controls.Add(this.btnRefreshSession);
			this.sessionsPanelExtended.Controls.Add(this.BtnDeleteSession);
			this.sessionsPanelExtended.Controls.Add(this.sessionsCustomListBox);
			this.sessionsPanelExtended.DataBindings.Add(new Binding("CaptionBeginColor", Settings.Default, "CaptionBeginColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.sessionsPanelExtended.DataBindings.Add(new Binding("CaptionEndColor", Settings.Default, "CaptionEndColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.sessionsPanelExtended.DataBindings.Add(new Binding("GradientStart", Settings.Default, "PanelStartColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.sessionsPanelExtended.DataBindings.Add(new Binding("GradientEnd", Settings.Default, "PanelEndColor", true, DataSourceUpdateMode.OnPropertyChanged));
			this.sessionsPanelExtended.Dock = DockStyle.Fill;
			this.sessionsPanelExtended.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			this.sessionsPanelExtended.GradientDirection = LinearGradientMode.Vertical;
			this.sessionsPanelExtended.GradientEnd = Settings.Default.PanelEndColor;
			this.sessionsPanelExtended.GradientStart = Settings.Default.PanelStartColor;
			this.sessionsPanelExtended.IconVisible = false;
			this.sessionsPanelExtended.IsCollapsed = false;
			this.sessionsPanelExtended.Location = new Point(0, 0);
			this.sessionsPanelExtended.Name = "sessionsPanelExtended";
			this.sessionsPanelExtended.Padding = new Padding(1, 24, 1, 1);
			this.sessionsPanelExtended.PanelIcon = null;
			this.sessionsPanelExtended.Size = new Size(418, 200);
			this.sessionsPanelExtended.Style = BorderStyleEx.Flat;
			this.sessionsPanelExtended.TabIndex = 4;
			this.sessionsPanelExtended.TextAntialias = true;
			//
			// btnRefreshSession
			//
			this.btnRefreshSession.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnRefreshSession.BackColor = Color.Transparent;
			this.btnRefreshSession.Image = Resources.refresh;
			this.btnRefreshSession.Location = new Point(365, 0);
			this.btnRefreshSession.Name = "btnRefreshSession";
			this.btnRefreshSession.Size = new Size(24, 24);
			this.btnRefreshSession.TabIndex = 7;
			this.toolTip.SetToolTip(this.btnRefreshSession, "Refresh sessions list for the selected source");
			this.btnRefreshSession.UseVisualStyleBackColor = false;
			this.btnRefreshSession.Click += new EventHandler(this.btnRefreshSession_Click);
			//
			// BtnDeleteSession
			//
			this.BtnDeleteSession.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.BtnDeleteSession.BackColor = Color.Transparent;
			this.BtnDeleteSession.Image = Resources.RemoveSession;
			this.BtnDeleteSession.Location = new Point(390, 0);
			this.BtnDeleteSession.Name = "BtnDeleteSession";
			this.BtnDeleteSession.Size = new Size(24, 24);
			this.BtnDeleteSession.TabIndex = 6;
			this.toolTip.SetToolTip(this.BtnDeleteSession, "Delete selected session(s) from disk");
			this.BtnDeleteSession.UseVisualStyleBackColor = false;
			this.BtnDeleteSession.Click += new EventHandler(this.BtnDeleteSession_Click);
			//
			// panelContainer
			//
			this.panelContainer.Controls.Add(this.panelProgramsFolder);
			this.panelContainer.Controls.Add(this.splitterSessionProgram);
			this.panelContainer.Controls.Add(this.panelSessions);
			this.panelContainer.Dock = DockStyle.Fill;
			this.panelContainer.Location = new Point(213, 0);
			this.panelContainer.MinimumSize = new Size(300, 300);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new Size(418, 377);
			this.panelContainer.TabIndex = 4;
			//
			// splitterSessionProgram
			//
			this.splitterSessionProgram.Cursor = Cursors.HSplit;
			this.splitterSessionProgram.Dock = DockStyle.Bottom;
			this.splitterSessionProgram.Location = new Point(0, 174);
			this.splitterSessionProgram.Name = "splitterSessionProgram";
			this.splitterSessionProgram.Size = new Size(418, 3);
			this.splitterSessionProgram.TabIndex = 2;
			this.splitterSessionProgram.TabStop = false;
			//
			// splitterCategoriesContainer
			//
			this.splitterCategoriesContainer.Location = new Point(210, 0);
			this.splitterCategoriesContainer.Name = "splitterCategoriesContainer";
			this.splitterCategoriesContainer.Size = new Size(3, 377);
			this.splitterCategoriesContainer.TabIndex = 0;
			this.splitterCategoriesContainer.TabStop = false;
			//
			// ofdBrowseForLog
			//
			this.ofdBrowseForLog.AddExtension = false;
			this.ofdBrowseForLog.DefaultExt = "log#";
			this.ofdBrowseForLog.Title = "Browse for Log Source";
			//
			// appCustomListBox
			//
			this.appCustomListBox.AllowEdit = false;
			this.appCustomListBox.BackColor = Color.White;
			this.appCustomListBox.Dock = DockStyle.Fill;
			this.appCustomListBox.Font = new Font("Microsoft Sans Serif", 9F);
			this.appCustomListBox.ItemsIcon = null;
			this.appCustomListBox.Location = new Point(1, 24);
			this.appCustomListBox.Margin = new Padding(1369, 740, 1369, 740);
			this.appCustomListBox.Name = "appCustomListBox";
			this.appCustomListBox.SelectedItem = null;
			this.appCustomListBox.SelectedItemIndex = -1;
			this.appCustomListBox.Size = new Size(416, 149);
			this.appCustomListBox.TabIndex = 1;
			//
			// sessionsCustomListBox
			//
			this.sessionsCustomListBox.AllowEdit = false;
			this.sessionsCustomListBox.BackColor = Color.White;
			this.sessionsCustomListBox.Dock = DockStyle.Fill;
			this.sessionsCustomListBox.Font = new Font("Microsoft Sans Serif", 9F);
			this.sessionsCustomListBox.ItemsIcon = null;
			this.sessionsCustomListBox.Location = new Point(1, 24);
			this.sessionsCustomListBox.Margin = new Padding(1369, 740, 1369, 740);
			this.sessionsCustomListBox.Name = "sessionsCustomListBox";
			this.sessionsCustomListBox.SelectedItem = null;
			this.sessionsCustomListBox.SelectedItemIndex = -1;
			this.sessionsCustomListBox.Size = new Size(416, 175);
			this.sessionsCustomListBox.TabIndex = 1;
			//
			// categoriesCustomListBox
			//
			this.categoriesCustomListBox.AllowEdit = true;
			this.categoriesCustomListBox.BackColor = Color.White;
			this.categoriesCustomListBox.Dock = DockStyle.Fill;
			this.categoriesCustomListBox.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			this.categoriesCustomListBox.ItemsIcon = null;
			this.categoriesCustomListBox.Location = new Point(1, 24);
			this.categoriesCustomListBox.Margin = new Padding(899, 563, 899, 563);
			this.categoriesCustomListBox.Name = "categoriesCustomListBox";
			this.categoriesCustomListBox.SelectedItem = null;
			this.categoriesCustomListBox.SelectedItemIndex = -1;
			this.categoriesCustomListBox.Size = new Size(208, 352);
			this.categoriesCustomListBox.TabIndex = 1;
			//
			// OpenSessionForm
			//
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(631, 377);
			this.Controls.Add(this.panelContainer);
			this.Controls.Add(this.splitterCategoriesContainer);
			this.Controls.Add(this.panelCategories);
			this.DoubleBuffered = true;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(529, 254);
			this.Name = "OpenSessionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Favorite Sources";
			this.Shown += new EventHandler(this.OpenSessionForm_Shown);
			this.Closing += new CancelEventHandler(this.OpenSessionForm_Closing);
			this.KeyUp += new KeyEventHandler(this.OpenSessionForm_KeyUp);
			this.panelCategories.ResumeLayout(false);
			this.categoriesPanelExtended.ResumeLayout(false);
			this.panelProgramsFolder.ResumeLayout(false);
			this.appPanelExtended.ResumeLayout(false);
			this.panelSessions.ResumeLayout(false);
			this.sessionsPanelExtended.ResumeLayout(false);
			this.panelContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private IContainer components;
		private Panel panelCategories;
		private Panel panelProgramsFolder;
		private Panel panelSessions;
		private FolderBrowserDialog ProgramfolderBrowserApplication;
		private Panel panelContainer;
		private Splitter splitterSessionProgram;
		private Splitter splitterCategoriesContainer;
		private OpenFileDialog ofdBrowseForLog;
		private PanelExtended categoriesPanelExtended;
		private CustomListBoxUserControl categoriesCustomListBox;
		private PanelExtended appPanelExtended;
		private CustomListBoxUserControl appCustomListBox;
		private PanelExtended sessionsPanelExtended;
		private CustomListBoxUserControl sessionsCustomListBox;
		private Button BtnremoveCategoryButton;
		private Button BtnAddApplication;
		private Button BtnRemoveProgram;
		private Button BtnDeleteSession;
		private Button btnRefreshSession;
		private Button btnAddCategory;
		private ToolTip toolTip;

		/// <summary>
		/// Displays the category name, and hashes by that name.
		/// </summary>
		private class CategoryListItemEx : CustomListItemEx {
			ILogCategory category;
			public CategoryListItemEx(ILogCategory category) {
				this.category = category;
			}

			public ILogCategory Tag {
				get {
					return category;
				}
			}

			public override string ToString() {
				return category.Name;
			}

			public override int GetHashCode() {
				return category.Name.GetHashCode();
			}
		}
		/// <summary>
		/// The tooltip shows the source's log directory. The item displays and hashes by the source
		/// name.
		/// </summary>
		private class ProgramListItemEx : CustomListItemEx {
			ILogSource program;
			public ProgramListItemEx(ILogSource program) {
				this.program = program;
				this.ToolTip = program.LogDirectory;
			}

			public ILogSource Tag {
				get {
					return program;
				}
			}

			public override string ToString() {
				return program.Name;
			}

			public override int GetHashCode() {
				return program.Name.GetHashCode();
			}
		}

		/// <summary>
		/// Online sessions get an icon and an "Online" tooltip; offline sessions get no icon.
		/// </summary>
		private class SessionListItemEx : CustomListItemEx {
			ILogSession session;
			public SessionListItemEx(ILogSession session) {
				this.session = session;
				this.ToolTip = string.Format(@"{0}", session.IsOnline ? "Online" : "Offline");
				this.Icon = session.IsOnline ? Resources.SessionOnline : null;
			}

			public ILogSession Tag {
				get {
					return session;
				}
			}

			/// <summary>
			/// Each call may load the session and takes a fresh snapshot, then counts the pages
			/// that still exist. With 3 of 5 pages present the text reads "date (3 of 5 pages)".
			/// </summary>
			public override string ToString() {
				if (!session.IsLoaded) {
					session.Load();
				}

				ILogSessionSnapshot snapshot = session.TakeSnapshot();
				Int32 existingPages = 0;
				foreach (ILogPage page in snapshot.PageList) {
					if (page.IsExist) {
						existingPages++;
					}
				}

				return string.Format(@"{0} ({1} of {2} pages)", session.DateStarted.ToString(Constant.DateTimeFormat), existingPages, snapshot.PageList.Count);
			}

			/// <summary>
			/// Hashes by the session path.
			/// </summary>
			public override int GetHashCode() {
				return session.SessionPath.GetHashCode();
			}
		}

		/// <summary>
		/// Orders categories by name using string.CompareTo, which compares with the current
		/// culture.
		/// </summary>
		private class LogCategoryComparer : IComparer<ILogCategory> {
			public Int32 Compare(ILogCategory x, ILogCategory y) {
				return x.Name.CompareTo(y.Name);
			}
		}
	}
}
