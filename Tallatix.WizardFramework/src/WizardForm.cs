using System;
using System.Drawing;
using System.Windows.Forms;
using Tallatix.WizardFramework.Properties;

namespace Tallatix.WizardFramework
{
    /// <summary>
    /// Base form of a wizard: a NavigationBar on the left pairs each step with its page, which is
    /// shown when the step is selected; Back, Next, Save and Abort are below the pages.
    /// </summary>
    public class WizardForm : Form
    {
        #region Fields

        /// <summary>
        /// The step bar; derived wizards may listen to its events, BeforeSelect to veto a step.
        /// </summary>
        protected NavigationBar _navigationBar;
        private Panel _pagePanel;
        private FlowLayoutPanel _buttonPanel;
        private Button _backButton;
        private Button _nextButton;
        private Button _saveButton;
        private Button _abortButton;

        private readonly WizardItemCollection _wizardItems = new WizardItemCollection();
        private readonly WizardPageCollection _pages = new WizardPageCollection();

        #endregion Fields

        #region Constructor

        /// <summary>
        /// WizardForm constructor.
        /// </summary>
        public WizardForm()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The steps, each pairing a NavigationBar item with its page.
        /// </summary>
        public IWizardItemCollection WizardItems
        {
            get { return _wizardItems; }
        }

        /// <summary>
        /// The pages, in the order they were added.
        /// </summary>
        public IWizardPageCollection Pages
        {
            get { return _pages; }
        }

        /// <summary>
        /// Gets or sets the active step; setting it shows the step's page.
        /// </summary>
        public int SelectedItemIndex
        {
            get
            {
                return _navigationBar.ActiveItemIndex;
            }
            set
            {
                if (value < 0 || value >= _wizardItems.Count)
                {
                    throw new ArgumentOutOfRangeException("value", Resources.WizardForm_SelectedItemIndex_The_value_is_out_of_range);
                }
                _navigationBar.ActiveItemIndex = value;
                ShowActivePage();
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Adds a step with the text to the bar and its page to the wizard.
        /// </summary>
        /// <param name="text">Text of the step</param>
        /// <param name="page">Page shown for the step</param>
        public void AddPage(string text, WizardPageBase page)
        {
            NavigationBarItem item = new NavigationBarItem(text);
            _navigationBar.Items.Add(item);
            _wizardItems.Add(new WizardItem(item, page));
            _pages.Add(page);

            page.Dock = DockStyle.Fill;
            page.Visible = false;
            _pagePanel.Controls.Add(page);
            UpdateButtons();
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Lays out the form; WizardFormDPI hands its layout to this method.
        /// </summary>
        protected virtual void OnLayoutForm(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
        }

        /// <summary>
        /// Selects the first enabled and visible step.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            int first = _navigationBar.GetNextIndexByState(StatesOfItems.EnabledItem | StatesOfItems.VisibleItem, 0);
            if (first != -1)
            {
                SelectedItemIndex = first;
            }
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Shows the page of the active step, hides the others and updates Back and Next.
        /// </summary>
        private void ShowActivePage()
        {
            int active = _navigationBar.ActiveItemIndex;
            for (int i = 0; i < _wizardItems.Count; i++)
            {
                _wizardItems[i].Page.Visible = i == active;
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            _backButton.Enabled = _navigationBar.GetPreviousEnabledAndVisibleIndex() != -1;
            _nextButton.Enabled = _navigationBar.GetNextEnabledAndVisibleIndex() != -1;
        }

        private void OnNavigationBarAfterSelect(object sender, NavigationBarSelectEventArgs e)
        {
            ShowActivePage();
        }

        private void OnBackClick(object sender, EventArgs e)
        {
            int previous = _navigationBar.GetPreviousEnabledAndVisibleIndex();
            if (previous != -1)
            {
                _navigationBar.SelectItem(previous);
            }
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            int next = _navigationBar.GetNextEnabledAndVisibleIndex();
            if (next != -1)
            {
                _navigationBar.SelectItem(next);
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnAbortClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion Private Methods

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._navigationBar = new NavigationBar();
            this._pagePanel = new Panel();
            this._buttonPanel = new FlowLayoutPanel();
            this._backButton = new Button();
            this._nextButton = new Button();
            this._saveButton = new Button();
            this._abortButton = new Button();
            this._buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _navigationBar
            // 
            this._navigationBar.Dock = DockStyle.Left;
            this._navigationBar.Name = "_navigationBar";
            this._navigationBar.Size = new Size(200, 440);
            this._navigationBar.AfterSelect += new EventHandler<NavigationBarSelectEventArgs>(this.OnNavigationBarAfterSelect);
            // 
            // _pagePanel
            // 
            this._pagePanel.Dock = DockStyle.Fill;
            this._pagePanel.Name = "_pagePanel";
            // 
            // _buttonPanel
            // 
            this._buttonPanel.Controls.Add(this._abortButton);
            this._buttonPanel.Controls.Add(this._saveButton);
            this._buttonPanel.Controls.Add(this._nextButton);
            this._buttonPanel.Controls.Add(this._backButton);
            this._buttonPanel.Dock = DockStyle.Bottom;
            this._buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.Size = new Size(440, 40);
            // 
            // _backButton
            // 
            this._backButton.Name = "_backButton";
            this._backButton.Size = new Size(90, 28);
            this._backButton.Text = Resources.wizardBackText;
            this._backButton.Click += new EventHandler(this.OnBackClick);
            // 
            // _nextButton
            // 
            this._nextButton.Name = "_nextButton";
            this._nextButton.Size = new Size(90, 28);
            this._nextButton.Text = Resources.wizardNextText;
            this._nextButton.Click += new EventHandler(this.OnNextClick);
            // 
            // _saveButton
            // 
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new Size(90, 28);
            this._saveButton.Text = Resources.wizardSaveText;
            this._saveButton.Click += new EventHandler(this.OnSaveClick);
            // 
            // _abortButton
            // 
            this._abortButton.Name = "_abortButton";
            this._abortButton.Size = new Size(90, 28);
            this._abortButton.Text = Resources.cancelButtonText;
            this._abortButton.Click += new EventHandler(this.OnAbortClick);
            // 
            // WizardForm
            // 
            this.ClientSize = new Size(640, 440);
            this.Controls.Add(this._pagePanel);
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this._navigationBar);
            this.Name = "WizardForm";
            this._buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
