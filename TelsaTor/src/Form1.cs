/*
 * Declares the instance state of a Windows Forms window class. It starts with a few flags,
 * counters, strings and tree-node references that have set starting values, then a long run of
 * references to controls, menus, grids, a chart, an editor control and gauges. Because the class
 * is partial, every part of the class shares each field here, and code holding a Form1 can also
 * reach the public ones. No field is readonly, so any of them can be replaced after construction.
 * A field without an initializer starts at its language default: false for bool, 0 for int and
 * null for every reference, including each control, so a control field cannot be used until
 * something assigns it.
 */
using System.ComponentModel;
using System.Data.SqlClient;
using System.DirectoryServices.AccountManagement;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Web.Services3;
using System.Web.Services;
using Microsoft.Win32;
using System.Windows.Forms.DataVisualization.Charting;
using ScintillaNET;
using System.ServiceProcess;
using RestSharp;

namespace TelsaTor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Private bool that starts false. It is stored apart from the checkBoxSQLDependency
        /// control declared further down, so the flag and that box's Checked state can differ
        /// unless code copies one into the other.
        /// </summary>
        bool                sqldependency = false;
        /// <summary>
        /// Private counter that starts at 0. As a 32-bit int, an unchecked increment past
        /// 2,147,483,647 wraps to -2,147,483,648.
        /// </summary>
        int                 currentTick = 0;
        /// <summary>
        /// Starts as an empty, detached TreeNode rather than null, so reading it before any node is
        /// chosen does not throw; its Tag, though, is null until a map field is clicked. It belongs to
        /// no TreeView, so comparing it with a real node gives false until it is replaced.
        /// </summary>
        TreeNode            OB_SelectedNode = new TreeNode();
        /// <summary>
        /// Follows the same starting pattern as OB_SelectedNode: a fresh node that is in no tree,
        /// so its Parent and TreeView are null. A reference comparison with any node taken from a
        /// real tree gives false until this field is reassigned.
        /// </summary>
        TreeNode            m_OldSelectNode = new TreeNode();
        /// <summary>
        /// This is a separate TreeNode instance from m_OldSelectNode, so the two fields never start
        /// as the same reference. Assigning one leaves the other unchanged.
        /// </summary>
        TreeNode            m_OldSelectNodeClock = new TreeNode();
        /// <summary>
        /// Private int that starts at 0. Because it is a value type it can never be null, so
        /// reading it before any assignment yields 0 rather than throwing.
        /// </summary>
        int                 clockLicenses = 0;
        /// <summary>
        /// Public string that starts as an empty string rather than null, so calling string members
        /// such as Length or Trim on it does not throw before a value is assigned. Because it is
        /// public, code in other classes can read or overwrite it.
        /// </summary>
        public string       CString = "";
        /// <summary>
        /// Also starts non-null, so comparing it or concatenating it does not throw before it is
        /// set. Being public, its value at any moment depends on every writer, not just this class.
        /// </summary>
        public string       currClient = "";
        /// <summary>
        /// Public flag that starts false, so code outside Form1 can set or clear it.
        /// </summary>
        public bool         loadingtreeOB = false;
        /// <summary>
        /// The explicit = 0 matches the default an int field gets anyway, so removing the
        /// initializer would change nothing.
        /// </summary>
        public int          struseq = 0;
        /// <summary>
        /// Has no initializer, so it is null until assigned. Calling any XmlDocument member on it,
        /// such as Load or SelectNodes, before then throws NullReferenceException.
        /// </summary>
        public XmlDocument  treexmlDoc;
        /// <summary>
        /// Starts null, unlike the three TreeNode fields above, which start as fresh detached
        /// nodes, so a null check is how code tells that nothing has been stored. A TreeNode can
        /// sit in only one tree at a time: adding the same instance to a second tree while it is
        /// still in the first throws, whereas Clone() gives an unattached copy.
        /// </summary>
        public TreeNode     copynode;
        /// <summary>
        /// Has no initializer, so it starts null, not empty like CString. Comparing it with ==
        /// works while it is null, but calling an instance member such as Length or Equals on it
        /// throws until it is assigned.
        /// </summary>
        public string       CurrentDGV; 
        /// <summary>
        /// Private cell reference that stays null until assigned. A stored cell carries its own
        /// OwningRow and OwningColumn, so code can reach the row and column through it without
        /// looking them up by index.
        /// </summary>
        DataGridViewCell    clickedCell;
        /// <summary>
        /// Like the other bool fields here, the explicit = false only restates the default value.
        /// </summary>
        public bool         GUIAdmin = false;
        public bool         showPunchCount24 = false;
        /// <summary>
        /// All three public bools above start false, so any behaviour that depends on one of them
        /// being true stays off until some code sets it.
        /// </summary>
        public bool         clockSelectDefeat = false;
        /// <summary>
        /// Private IContainer that starts null. When a Container is assigned here, disposing it
        /// also disposes every component added to it, so those components share its lifetime.
        /// </summary>
        private IContainer  components;
        /// <summary>
        /// From here to the end, each field refers to a control or component. None has an
        /// initializer, so each is null until assigned, and none is readonly, so it can be swapped
        /// at any time. Most are private and reachable only from Form1 code.
        /// </summary>
        private ToolStrip   ToolStrip1;
        private TabControl  tabControl1;
        private TabPage     tabPage1;
        private TabPage     tabPage2;
        private TabPage     tabPage3;
        /// <summary>
        /// When nothing is chosen, a ComboBox's SelectedItem is null and its SelectedIndex is -1.
        /// Code reading this or any other combo box field must handle that case.
        /// </summary>
        private ComboBox    PPULPlant;
        private Button      btnReprocess;
        private Button      btnIgnore;
        /// <summary>
        /// Holding column objects as fields lets code reach a column directly rather than by name
        /// or index in its grid's Columns collection. A column's on-screen position comes from that
        /// collection's order, not from where the field is declared.
        /// </summary>
        private DataGridViewTextBoxColumn cONFACTIUNIT2DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn eXCREATEDBYDataGridViewTextBoxColumn;
        private Button btnRefresh;
        private ComboBox PPULWorkCntr;
        private Label label2;
        private Label label1;
        private TextBox numberOfPSID;
        private Label label10;
        private Label csIndex;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Public, unlike the control fields around it, so code in other classes holding a Form1
        /// can write status text through it. WinForms controls are meant to be touched only on the
        /// thread that created them, so callers on other threads must marshal through Invoke.
        /// </summary>
        public ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem aboutTelsaTorToolStripMenuItem;
        private TabPage tabPage4;
        private Button PPDownloadRefresh;
        private Label label16;
        private Label label17;
        private ComboBox PPDLWorkCntr;
        private Button PPDLIgnore;
        private Button PPDLReprocess;
        private ComboBox PPDLPlant;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripMenuItem connectionToolStripMenuItem;
        private ToolStripProgressBar toolStripProgressBar1;
        private DataSet1 dataSet11;
        /// <summary>
        /// A BindingSource sits between a data source and the controls bound to it. Its Position is
        /// -1 while its list is empty, and changing its DataSource or Filter refreshes every
        /// control bound through it.
        /// </summary>
        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
        private TabPage tabPage6;
        /// <summary>
        /// Points added to a series of this chart stay in it until removed or cleared.
        /// </summary>
        private Chart chart1;
        /// <summary>
        /// Public, so code outside Form1 can reach this timer directly.
        /// </summary>
        public Timer timer2;
        private TabPage Projects;
        private ListBox listboxProjects;
        private TextBox tbClient;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private TreeView treeView1;
        private Panel pnlScript;
        private Scintilla scintilla1;
        private TreeView treeViewIB;
        /// <summary>
        /// A tree view that uses an ImageList picks each node's icon by ImageIndex or ImageKey into
        /// it. Reordering or removing images therefore changes which icon those nodes show.
        /// </summary>
        private ImageList imageList1;
        /// <summary>
        /// A ContextMenuStrip appears only when it is attached to a control's ContextMenuStrip
        /// property or shown explicitly. Its SourceControl property gives the control it was opened
        /// from.
        /// </summary>
        private ContextMenuStrip OBNodeMenuStrip;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItemDeleteMap;
        private ToolStripTextBox toolStripTextBoxDefault;
        private ToolStripMenuItem toolStripMenuItemSaveDefault;
        private ToolStripMenuItem toolStripMenuItemAddScript;
        private TabPage IDOCReceiver;
        private TabPage SAP;
        private Button btnTestSAP;
        private TextBox txtSAPPwd;
        private TextBox txtSAPUser;
        private ListBox listBoxSAPDest;
        private Button btnUpdate;
        private Label label24;
        private Label label25;
        private TextBox txtLang;
        private TextBox txtClient;
        private Label label23;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label8;
        private TextBox txtSysNo;
        private TextBox txtHost;
        private TextBox txtSystemID;
        private TextBox txtMessage;
        private Button btnAddNew;
        private Button btnDelete;
        private DataGridView grdTID;
        private Label label26;
        private Label label27;
        private Label label19;
        private Label LastFilePPDate;
        private Label label18;
        private TextBox textBox1;
        private Button btnGetFolder;
        private TextBox workingFolder;
        private TabPage KronosClocks;
        private TreeView treeClocks;
        private ListBox listBox2;
        private Label label30;
        private Label label31;
        private TextBox textBoxLastUpdated;
        private Label label32;
        private Label label34;
        private Label label35;
        private TextBox textBoxIP;
        private TextBox textBoxDeviceName;
        private Button buttonSaveClock;
        private TextBox textBoxUpdateResult;
        private Panel panel480;
        private Button buttonSendCommandString;
        private Label label37;
        private TextBox textBoxCommandString;
        private ContextMenuStrip contextMenuStripProcess;
        private ToolStripMenuItem toolStripMenuItemAddProcess;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem toolStripMenuItemDeleteProcess;
        private ToolStripMenuItem scriptToolStripMenuItem;
        private ToolStripMenuItem mapToolStripMenuItem;
        private ToolStripMenuItem pPModuleToolStripMenuItem;
        private ToolStripMenuItem pMModuleToolStripMenuItem;
        private ToolStripMenuItem triggerToolStripMenuItem;
        private ToolStripMenuItem clockCollectionToolStripMenuItem;
        private ToolStrip toolStripTimer;
        private ToolStripLabel toolStripLabel10;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton toolStripTimerToggleButton;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripTextBox toolStripTextBoxDSCR;
        private ToolStripTextBox toolStripTextBoxTVAL;
        private ToolStripComboBox toolStripComboBoxTIVL;
        private ToolStripLabel toolStripLabel11;
        private ToolStripTextBox toolStripTextBoxThread;
        private ToolStripButton toolStripButtonTIMRSave;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripTextBox toolStripTextBoxNextRun;
        private ToolStripButton toolStripButtonRunNow;
        private ToolStripButton toolStripButtonTIMRDelete;
        private ToolStrip toolStripProcess;
        private ToolStripLabel toolStripLabel6;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton toolStripProcessToggleButton;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripTextBox toolStripTextBoxProcessDSCR;
        private ToolStripComboBox toolStripComboBoxPTYP;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStrip toolStripMap;
        private ToolStripButton ToolStripButtonMAPSave;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel toolStripLabel7;
        private ToolStripTextBox toolStripTRNS_TNAM;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripMenuItem vbScriptToolStripMenuItem;
        private ToolStripMenuItem vBNETToolStripMenuItem;
        private ToolStripMenuItem cToolStripMenuItem;
        private ToolStripLabel toolStripLabel8;
        private ToolStripTextBox toolStripTextBoxProcessRSLT;
        private ToolStripSeparator toolStripSeparator19;
        private Button button13;
        private Label label9;
        private Label label38;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripButton toolStripButtonClearPEND;
        private ToolStripLabel toolStripLabel9;
        private ToolStripTextBox toolStripLabelRecordsInPend;
        private ContextMenuStrip contextMenuStripClockTree;
        private ToolStripMenuItem deleteClockToolStripMenuItem;
        private ToolStripMenuItem commTestToolStripMenuItem;
        private ToolStripMenuItem commTestToolStripMenuItem1;
        private ToolStripMenuItem setDateTimeToolStripMenuItem;
        private ToolStripMenuItem initializeToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem startCollectionToolStripMenuItem;
        private ToolStripMenuItem stopCollectionToolStripMenuItem;
        private ToolStripMenuItem punchReportToolStripMenuItem;
        private ContextMenuStrip contextMenuStripGroup;
        private ToolStripMenuItem addClockToolStripMenuItem;
        private DataGridView dataGridViewInitSteps;
        private TreeView treeINITXml;
        private TextBox textBoxCLOCKINITID;
        private ToolStripMenuItem importInitializationToolStripMenuItem;
        private ToolStripMenuItem importFromAboveFolderToolStripMenuItem;
        private ToolStripComboBox toolStripClockType;
        private ContextMenuStrip contextMenuStripINITList;
        private ToolStripMenuItem moveUpToolStripMenuItem;
        private ToolStripMenuItem moveDownToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem addNewToolStripMenuItem;
        private ToolStripMenuItem importXMLToolStripMenuItem;
        private Panel panelClockDisplay;
        private ContextMenuStrip contextMenuStripClocks;
        private ToolStripMenuItem initializeAllCheckedClocksToolStripMenuItem;
        private TextBox textBoxResults;
        private ToolStripMenuItem fromFolderToolStripMenuItem;
        private ToolStripMenuItem fromDatabaseToolStripMenuItem;
        private ToolStripMenuItem fromFilesToolStripMenuItem;
        private ToolStripMenuItem fromDatabaseToolStripMenuItem1;
        private ContextMenuStrip contextMenuStripPROJ;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ContextMenuStrip contextMenuStripCPNT;
        private ToolStripMenuItem toolStripMenuItemCPNT_DB;
        private ToolStripMenuItem toolStripMenuItem2CPNT_File;
        private ToolStripMenuItem toolStripMenuItem2CPNT_SAP;
        private Label labelDragDelete;
        private ToolStripMenuItem requestSecurityKeyToolStripMenuItem;
        /// <summary>
        /// The ToolStrip groups from here on share a suffix pattern: an id label, a cnam text box,
        /// cloc and abnm combo boxes, a dscr text box and a save button. Each group's controls are
        /// separate fields, so a change made to one group does not reach the others.
        /// </summary>
        private ToolStrip toolStripCPNTinDB;
        private ToolStripLabel toolStripLabel13;
        private ToolStripTextBox toolStripCPNTinDBcnam;
        private ToolStripComboBox toolStripCPNTinDBcloc;
        private ToolStripTextBox toolStripCPNTinDBdscr;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStrip toolStripCPNToutDB;
        private ToolStripLabel toolStripLabel12;
        private ToolStripTextBox toolStripCPNToutDBcnam;
        private ToolStripComboBox toolStripCPNToutDBcloc;
        private ToolStripTextBox toolStripCPNToutDBdscr;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripButton toolStripCPNToutDBsave;
        private ToolStripButton toolStripCPNTinDBsave;
        private ToolStripLabel toolStripLabel14;
        private ToolStripComboBox toolStripTRNS_CNIN;
        private ToolStripLabel toolStripLabel15;
        private ToolStripComboBox toolStripTRNS_CNOT;
        private ToolStripLabel toolStripCPNToutDBid;
        private ToolStripLabel toolStripCPNTinDBid;
        private ToolStripLabel toolStripTextBoxTRNS_ID;
        private ToolStripLabel toolStripProcessID;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripComboBox toolStripCPNToutDBabnm;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripComboBox toolStripCPNTinDBabnm;
        private ToolStrip toolStripScript;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBoxScriptID;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox toolStripComboBoxScriptSelect;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripLabel toolStripLabel3;
        private ToolStripComboBox toolStripComboBox2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton saveToolStripButton;
        private ToolStripButton toolStripButtonDelete;
        private ToolStrip toolStripCPNToutBAPI;
        private ToolStripLabel toolStripLabel4;
        private ToolStripLabel toolStripCPNToutBAPIid;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripTextBox toolStripCPNToutBAPIcnam;
        private ToolStripComboBox toolStripCPNToutBAPIabnm;
        private ToolStripComboBox toolStripCPNToutBAPIcloc;
        private ToolStripTextBox toolStripCPNToutBAPIdscr;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripCPNToutBAPIsave;
        private ToolStripTextBox toolStripScriptSearch;
        private ToolStripButton toolStripSearchButton;
        private ToolStripSeparator toolStripSeparator25;
        private Label label4;
        private Panel panelStatusQueries;
        private CheckBox checkBoxSQLDependency;
        private ListBox listBox1;
        private Label label3;
        private TextBox textBoxInterval;
        private CheckBox PSID_Timer;
        private Button buttonEncryptPassword;
        private ToolStripMenuItem hardwareReportToolStripMenuItem;
        private ToolStripMenuItem databaseReportToolStripMenuItem;
        private ToolStripMenuItem getListToolStripMenuItem;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripMenuItem batchCollectToolStripMenuItem;
        private ToolStripTextBox toolStripClockGroupServerIP;
        private ToolStripTextBox toolStripClockGroupServerPort;
        private ToolStripMenuItem testCollectionServiceToolStripMenuItem;
        private ToolStripMenuItem setCollectionIPAndPortToolStripMenuItem;
        private TextBox textBoxLastCollected;
        private ToolStripMenuItem initializeAllClocksToolStripMenuItem;
        private ToolStripMenuItem cATSInsertBAPIToolStripMenuItem;
        private ToolStripMenuItem clockComCheckToolStripMenuItem;
        private ToolStripMenuItem createANewGroupToolStripMenuItem;
        private DataGridView dataGridViewTIMR;
        /// <summary>
        /// These typed columns of dataGridViewTIMR act differently from plain text columns. A check
        /// box column's cell value is typically bool or null. A combo box column's cell must hold a
        /// value present in its Items or DataSource, or the grid raises DataError. A click on a
        /// button column arrives through the grid's CellContentClick event, not through a Button
        /// Click.
        /// </summary>
        private DataGridViewCheckBoxColumn ENBL;
        private DataGridViewTextBoxColumn THRD;
        private DataGridViewTextBoxColumn PRID;
        private DataGridViewTextBoxColumn Desc;
        private DataGridViewTextBoxColumn TVAL;
        private DataGridViewComboBoxColumn TIVL;
        private DataGridViewTextBoxColumn MESTYP;
        private DataGridViewTextBoxColumn DTTM;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewButtonColumn Save;
        private ToolStrip toolStripCPNToutKRONOS;
        private ToolStripLabel toolStripLabel5;
        private ToolStripLabel toolStripCPNToutKRONOSid;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripTextBox toolStripCPNToutKRONOScnam;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripButton toolStripCPNToutKRONOSsave;
        private ToolStripTextBox toolStripCPNToutKRONOScloc;
        private ToolStripTextBox toolStripCPNToutKRONOSfonl;
        private ToolStripComboBox toolStripCPNToutKRONOSdpre;
        /// <summary>
        /// Despite its pnl prefix, this field is a SplitContainer, not a Panel, so its content sits
        /// in its Panel1 and Panel2 halves.
        /// </summary>
        private SplitContainer pnlMap;
        /// <summary>
        /// Dragging a VScrollBar's thumb can only reach Maximum - LargeChange + 1, not Maximum. For
        /// example, with Maximum 100 and LargeChange 10, dragging stops at 91.
        /// </summary>
        private VScrollBar vScrollBar2;
        private VScrollBar vScrollBar1;
        private TreeView treeViewOB;
        private Panel mapPanel;
        private ToolStripMenuItem deleteGroupToolStripMenuItem;
        private ToolStripMenuItem rebootToolStripMenuItem;
        private ToolStripMenuItem shutdownUserInputToolStripMenuItem;
        /// <summary>
        /// This strip has the same layout as the SFTP strips further down only in part. It has
        /// cnam, ctyp, cloc, deli and a fext combo box, but no dscr or bag text boxes.
        /// </summary>
        private ToolStrip toolStripCPNToutFILE;
        private ToolStripLabel toolStripLabel16;
        private ToolStripLabel toolStripCPNToutFILEid;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripTextBox toolStripCPNToutFILEcnam;
        private ToolStripComboBox toolStripCPNToutFILEctyp;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripButton toolStripCPNToutFILEsave;
        private ToolStripTextBox toolStripCPNToutFILEcloc;
        private ToolStripComboBox toolStripCPNToutFILEdeli;
        private ToolStripMenuItem addNodeToolStripMenuItem;
        private ToolStripMenuItem moveUpToolStripMenuItem1;
        private ToolStripMenuItem moveDownToolStripMenuItem1;
        private ToolStripMenuItem deleteNodeToolStripMenuItem;
        private ToolStripComboBox toolStripCPNTinDBfext;
        private ToolStripMenuItem runNowToolStripMenuItem;
        private ToolStripLabel toolStripProcessGWID;
        private ToolStripMenuItem toLocalPathToolStripMenuItem;
        private ToolStripMenuItem toSFTPLocationToolStripMenuItem;
        /// <summary>
        /// This strip adds dscr and three bag text boxes (bag1 to bag3) to the FILE-strip set of
        /// fields. The toolStripCPNTinSFTP group declared later repeats this layout field for
        /// field, but as separate instances.
        /// </summary>
        private ToolStrip toolStripCPNToutSFTP;
        private ToolStripLabel toolStripLabel17;
        private ToolStripLabel toolStripCPNToutSFTPid;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripTextBox toolStripCPNToutSFTPcnam;
        private ToolStripComboBox toolStripCPNToutSFTPctyp;
        private ToolStripTextBox toolStripCPNToutSFTPcloc;
        private ToolStripComboBox toolStripCPNToutSFTPfext;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripComboBox toolStripCPNToutSFTPdeli;
        private ToolStripButton toolStripCPNToutSFTPsave;
        private ToolStripTextBox toolStripCPNToutSFTPdscr;
        private ToolStripTextBox toolStripCPNToutSFTPbag1;
        private ToolStripTextBox toolStripCPNToutSFTPbag2;
        private ToolStripTextBox toolStripCPNToutSFTPbag3;
        private TabPage SAPPPCheck;
        private DataGridView dataGridView5;
        private ListBox listBox3;
        private TextBox textBox3;
        private Button button1;
        private TextBox textBox2;
        private DataGridView dataGridViewPPConf;
        private Button button2;
        private ToolStripMenuItem backupClockDBToolStripMenuItem;
        private ToolStripMenuItem restoreClockDBToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        /// <summary>
        /// Public TextBox, so other classes can read or set its Text directly. The control holds
        /// whatever text it is given and does no type checking of its own.
        /// </summary>
        public TextBox connectionstr;
        private Button button6;
        private TextBox textBoxDescription;
        private Label label6;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStrip toolStripCPNTinFILE;
        private ToolStripLabel toolStripLabel18;
        private ToolStripLabel toolStripCPNTinFILEid;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripTextBox toolStripCPNTinFILEcnam;
        private ToolStripComboBox toolStripCPNTinFILEctyp;
        private ToolStripTextBox toolStripCPNTinFILEcloc;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripComboBox toolStripCPNTinFILEdeli;
        private ToolStripButton toolStripCPNTinFILEsave;
        private ContextMenuStrip IBNodeMenuStrip;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ContextMenuStrip contextMenuStripInterface;
        private ToolStripMenuItem exportInterfaceToolStripMenuItem;
        /// <summary>
        /// A file dialog's FileName is meaningful only after ShowDialog returns DialogResult.OK. A
        /// cancel leaves any earlier value in place.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem importInterfaceToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private Label label7;
        private Label label11;
        private Label label28;
        private TextBox textBoxRECORDS;
        private Label label15;
        private TextBox textBoxOPERATION;
        private Label label12;
        private TextBox textBoxORDERID;
        private Label label14;
        private Label label13;
        private ToolStripTextBox toolStripTextBoxFieldLength;
        /// <summary>
        /// Parallel groups differ in control type here. This fext is a combo box, while
        /// toolStripCPNTinFILEfext on the next line is a text box, so code written for one must be
        /// adjusted to the other's properties before it can be reused.
        /// </summary>
        private ToolStripComboBox toolStripCPNToutFILEfext;
        private ToolStripTextBox toolStripCPNTinFILEfext;
        private ToolStripTextBox toolStripCPNTinFILEfonl;
        private ToolStripMenuItem createStructureFromFirstRecordToolStripMenuItem;
        private ToolStripMenuItem kronosAPIToolStripMenuItem;
        private ToolStripComboBox toolStripCPNToutKRONOSbag1;
        private TabPage SAPCATS;
        private Label label29;
        private TextBox textBoxCATSRECORDS;
        private Label label33;
        private TextBox textBoxToDate;
        private Label label36;
        private TextBox textBoxFromDate;
        private Label label39;
        private Label label40;
        private Label label41;
        private DataGridView dataGridViewPDCCATS;
        private DataGridView dataGridViewSAPCATS;
        private Button buttonCATSLookup;
        private TextBox textBoxEmployeeNumber;
        private Button buttonQuerySAPCATS;
        private TextBox textBoxGLOBALMESSAGETIME2;
        private TextBox textBoxGLOBALMESSAGETIME1;
        private TextBox textBoxGLOBALMESSAGE2;
        private Label label42;
        private Label label43;
        private TextBox textBoxGLOBALMESSAGE1;
        private ToolStripMenuItem clockSimulatorSendPunchesToolStripMenuItem;
        private ToolStripMenuItem emulatorToolStripMenuItem;
        private ToolStripMenuItem biometricSynchToolStripMenuItem;
        private ToolStripMenuItem stopBiometricSyncToolStripMenuItem;
        private ToolStripMenuItem createEmployeeXMLToolStripMenuItem;
        private ToolStripMenuItem createBiometricXMLToolStripMenuItem;
        private Button buttonScriptErrorLog;
        private Button buttonTranslationErrorLog;
        private ContextMenuStrip contextMenutreeINITXml;
        private ToolStripMenuItem addNodeToolStripMenuItem1;
        private ToolStripMenuItem deleteToolStripMenuItem2;
        private ToolStripMenuItem copyNodeToolStripMenuItem;
        private ToolStripMenuItem pasteNodeToolStripMenuItem;
        private ToolStripMenuItem addAttributeToolStripMenuItem;
        private TabPage tabPageGlobals;
        private DataGridView dataGridViewGLOB;
        private Label label44;
        private Button buttonTestEmail;
        private ToolStripMenuItem errorHandlerToolStripMenuItem;
        private Panel pnlErrorHandler;
        private Label label45;
        private DataGridView dataGridViewErrorHandler;
        private ToolStripMenuItem latestResultsToolStripMenuItem;
        private DataGridView dataGridViewRecordErrorHandler;
        private Label label46;
        private Button buttonTestEmailNow;
        /// <summary>
        /// A HelpProvider only adds help properties to the controls it is given strings or keywords
        /// for, and shows nothing for any other control.
        /// </summary>
        private HelpProvider HelpProviderHG;
        private ToolStripMenuItem iDOCUploadToolStripMenuItem;
        private Label label47;
        private DataGridView dataGridViewIDOCsOut;
        private DataGridView dataGridViewTHRD;
        private Label label49;
        private Label label48;
        private Button buttonRefreshTimerPage;
        private Label label50;
        private DataGridView dataGridViewPEND;
        /// <summary>
        /// Column objects for dataGridViewPEND. PEND_DELETE is a button column, so its clicks come
        /// through the grid's cell events, as with the timer grid above.
        /// </summary>
        private DataGridViewTextBoxColumn PEND_PRID;
        private DataGridViewTextBoxColumn PEND_DSCR;
        private DataGridViewTextBoxColumn PEND_THRD;
        private DataGridViewTextBoxColumn PEND_RUNG;
        private DataGridViewTextBoxColumn PEND_PSID;
        private DataGridViewTextBoxColumn PEND_ADTM;
        private DataGridViewTextBoxColumn PEND_PID;
        private DataGridViewButtonColumn PEND_DELETE;
        private DataGridViewTextBoxColumn PEND_ID;
        private Button buttonProcessScriptErrorLog;
        private Button buttonScriptCompileErrorLog;
        /// <summary>
        /// A single ToolTip instance can serve many controls, each given its own text through
        /// SetToolTip.
        /// </summary>
        private ToolTip toolTip1;
        private PictureBox pictureBoxGWService;
        private ToolStripMenuItem localServicesToolStripMenuItem;
        private ToolStripMenuItem pDCGatewayServerToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem restartToolStripMenuItem;
        private ToolStripMenuItem iDOCReceiverToolStripMenuItem;
        private ToolStripMenuItem punchReceiverToolStripMenuItem;
        private ToolStripMenuItem clockSimulatorToolStripMenuItem;
        private PictureBox pictureBoxIDOCService;
        private PictureBox pictureBoxPunchService;
        private PictureBox pictureBoxSimService;
        private ToolStripMenuItem startToolStripMenuItem1;
        private ToolStripMenuItem stopToolStripMenuItem2;
        private ToolStripMenuItem restartToolStripMenuItem2;
        private ToolStripMenuItem startToolStripMenuItem2;
        private ToolStripMenuItem stopToolStripMenuItem1;
        private ToolStripMenuItem restartToolStripMenuItem1;
        private ToolStripMenuItem startToolStripMenuItem3;
        private ToolStripMenuItem stopToolStripMenuItem3;
        private ToolStripMenuItem restartToolStripMenuItem3;
        private DataGridViewTextBoxColumn THRD_THRD;
        private DataGridViewCheckBoxColumn THRD_ACTV;
        private DataGridViewTextBoxColumn THRD_DSCR;
        private DataGridViewCheckBoxColumn THRD_RUNG;
        private DataGridViewButtonColumn THRDSave;
        private DataGridViewButtonColumn THRD_PEND_Clear;
        private DataGridViewTextBoxColumn THRD_PRID;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        /// <summary>
        /// Despite its name, this field is a DataGridViewTextBoxColumn, so its cells show text
        /// rather than buttons and raise no button clicks.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewButtonColumn1;
        private DataGridViewTextBoxColumn StartTime;
        private Button button7;
        private Button button8;
        private Button button10;
        private Button button9;
        private ToolStripMenuItem keyFieldToolStripMenuItem;
        private ToolStripMenuItem yesToolStripMenuItem;
        private ToolStripMenuItem noToolStripMenuItem;
        private CheckBox checkBoxAutoGenBioXML;
        private CheckBox checkBoxAutoGenEmpXML;
        private DataGridView dataGridViewPPDownErrors;
        private Label label52;
        private Label label51;
        private DataGridView dataGridViewPMDownErrors;
        private ToolStripMenuItem configureConnectionsToolStripMenuItem;
        private Label label5;
        private Label dbServerName;
        private DataGridView dataGridViewPMUpErrors;
        private DataGridView dataGridViewPPUpErrors;
        private Label label54;
        private Label label53;
        private ContextMenuStrip contextMenuStripGridConfig;
        private ToolStripMenuItem editColumnsToolStripMenuItem;
        private TabPage tabPage5;
        private Button buttonPunchesRefresh;
        private DataGridView dataGridViewPunches;
        private DataGridView dataGridViewPSID;
        private TabPage tabPage7;
        private DataGridView dataGridViewEmployees;
        private Button buttonRefreshEmployees;
        private Label label55;
        private TextBox textBoxGWSTATPunches;
        private Label label56;
        private TextBox textBoxNumberRecsPunches;
        private Label label57;
        private TextBox textBoxNumberRecsEmployees;
        private Label label58;
        private TextBox textBoxGWSTATEmployees;
        private Label label59;
        private TextBox textBoxNumberRecsPPDN;
        private Label label60;
        private TextBox textBoxGWSTATFilterPPDN;
        private Label label62;
        private TextBox textBoxNumberRecsPPUP;
        private Label label61;
        private TextBox textBoxGWSTATFilterPPUP;
        private Label label63;
        private ToolStripMenuItem importFromToolStripMenuItem;
        private ToolStripMenuItem exportXMLFilesToolStripMenuItem;
        private ToolStripMenuItem homeEmployeeToolStripMenuItem;
        private ToolStripMenuItem restrictionProfileToolStripMenuItem;
        private ToolStripMenuItem supervisorPasswordToolStripMenuItem;
        private ToolStripMenuItem maintenancePasswordToolStripMenuItem;
        private ToolStripMenuItem addColumnToolStripMenuItem;
        private ToolStripMenuItem deleteColumnToolStripMenuItem;
        private AGauge aGauge1;
        private AGauge aGauge5;
        private AGauge aGauge6;
        private AGauge aGauge7;
        private AGauge aGauge8;
        private AGauge aGauge4;
        private AGauge aGauge3;
        private AGauge aGauge2;
        private Label label64;
        private AGauge sGauge8;
        private AGauge sGauge7;
        private AGauge sGauge6;
        private AGauge sGauge5;
        private AGauge sGauge4;
        private AGauge sGauge3;
        private AGauge sGauge2;
        private AGauge sGauge1;
        private Button buttonClearChart;
        private Panel panelCover;
        private ToolStripTextBox toolStripClockGroupEmailDist;
        private ToolStripMenuItem setEmailDistributionToolStripMenuItem;
        private Label label65;
        /// <summary>
        /// This combo box and comboBoxCATSSAPDEST below are separate controls, and each keeps its
        /// own item list and selection.
        /// </summary>
        private ComboBox comboBoxSAPDEST;
        private ToolStripMenuItem syncPunchCollectorToolStripMenuItem;
        private ToolStripMenuItem importBiometricXMLFilesFromFolderToolStripMenuItem;
        private ToolStripMenuItem databaseSettingsToolStripMenuItem;
        private Button buttonKeyErrorLog;
        private ToolStripMenuItem latestUpdateToolStripMenuItem;
        private ToolStripMenuItem uninstallToolStripMenuItem;
        private ToolStripMenuItem installToolStripMenuItem;
        private ToolStripMenuItem installServiceToolStripMenuItem;
        private ToolStripMenuItem uninstallServiceToolStripMenuItem;
        private ToolStripMenuItem installServiceToolStripMenuItem1;
        private ToolStripMenuItem uninstallServiceToolStripMenuItem1;
        private ToolStripMenuItem installServiceToolStripMenuItem2;
        private ToolStripMenuItem uninstallServiceToolStripMenuItem2;
        private Button buttonStopAll;
        private Label label66;
        private TextBox textBox5;
        private TextBox textBox4;
        private Label label67;
        private Label label68;
        private Label label69;
        private TextBox textBox6;
        private TextBox textBox7;
        private Label label70;
        private DataGridView dataGridViewExtensionOut;
        private Label label71;
        private ComboBox comboBoxCATSSAPDEST;
        private ToolStrip toolStripCPNTinSFTP;
        private ToolStripLabel toolStripLabel19;
        private ToolStripLabel toolStripCPNTinSFTPid;
        private ToolStripSeparator toolStripSeparator34;
        private ToolStripTextBox toolStripCPNTinSFTPcnam;
        private ToolStripComboBox toolStripCPNTinSFTPctyp;
        private ToolStripTextBox toolStripCPNTinSFTPcloc;
        private ToolStripComboBox toolStripCPNTinSFTPfext;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripComboBox toolStripCPNTinSFTPdeli;
        private ToolStripButton toolStripCPNTinSFTPsave;
        private ToolStripTextBox toolStripCPNTinSFTPdscr;
        private ToolStripTextBox toolStripCPNTinSFTPbag1;
        private ToolStripTextBox toolStripCPNTinSFTPbag2;
        private ToolStripTextBox toolStripCPNTinSFTPbag3;
        private ToolStripComboBox toolStripComboBoxImportFromSeqName;
        private ToolStripMenuItem moveDownToolStripMenuItem2;
        private ToolStripMenuItem moveUpToolStripMenuItem2;
        private ContextMenuStrip contextMenuStripWEBCLOCK;
        private ToolStripMenuItem browseToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private Label label72;
        private TextBox textBoxEmployeePunches;
        private TextBox textBoxTestAndRepairQuery;
        private Button button3;
        private ContextMenuStrip contextMenuStripWindowsClock;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem toolStripMenuItem33;
        private ToolStripMenuItem toolStripMenuItem37;
        private ToolStripComboBox toolStripComboBox3;
        private ToolStripComboBox toolStripComboBox4;
        private ToolStripMenuItem toolStripMenuItem40;
        private ToolStripMenuItem toolStripMenuItem41;
        private ToolStripMenuItem configurationAppSettingsToolStripMenuItem;
        private ToolStripMenuItem stopClockAppToolStripMenuItem;
        private Button button4;
        private ToolStripMenuItem updateEnabledClocksToolStripMenuItem;
        /// <summary>
        /// The JSON strip repeats the KRONOS strip's layout: cnam, cloc and fonl text boxes, bag1
        /// and dpre combo boxes, and a save button. Each of these is a separate instance from its
        /// KRONOS counterpart.
        /// </summary>
        private ToolStrip toolStripCPNToutJSON;
        private ToolStripLabel toolStripLabel20;
        private ToolStripLabel toolStripCPNToutJSONid;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripTextBox toolStripCPNToutJSONcnam;
        private ToolStripTextBox toolStripCPNToutJSONcloc;
        private ToolStripTextBox toolStripCPNToutJSONfonl;
        private ToolStripComboBox toolStripCPNToutJSONbag1;
        private ToolStripComboBox toolStripCPNToutJSONdpre;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripButton toolStripCPNToutJSONsave;
        private ToolStripMenuItem hTTPAPIToolStripMenuItem;
        private ToolStripMenuItem acuityPunchAPIToolStripMenuItem;
        private ToolStripMenuItem acuityModuleToolStripMenuItem;
        private ToolStripMenuItem inforModuleToolStripMenuItem;
        private ToolStripMenuItem cMIModuleToolStripMenuItem;
        private ToolStripMenuItem supremaModuleToolStripMenuItem;
        private ToolStripMenuItem kronosReadyModuleToolStripMenuItem;
        private ToolStripMenuItem peopleSoftModuleToolStripMenuItem;
        private ToolStripMenuItem kronosWorkForceReadyPunchAPIToolStripMenuItem;
        private ToolStripMenuItem kronosWorkForceReadyEmployeeAPIToolStripMenuItem;
        private ToolStripMenuItem stopCollectionToolStripMenuItem1;
        private ToolStripMenuItem startCollectionToolStripMenuItem1;
        private ToolStripMenuItem downloadDevCfgxmlToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem transactionsToolStripMenuItem;
        private ToolStripMenuItem getConfigurationFromClockToolStripMenuItem;
        private ToolStripMenuItem dateTimeFormatToolStripMenuItem;
        private ToolStripMenuItem userAccessToolStripMenuItem;
        private ToolStripMenuItem globalPunchToolStripMenuItem;
        private ToolStripMenuItem globalFeedBackToolStripMenuItem;
        private ToolStripMenuItem fifoToolStripMenuItem;
        private ToolStripMenuItem laborTransferToolStripMenuItem;
        private ToolStripMenuItem supervisorToolStripMenuItem;
        private ToolStripMenuItem bioToolStripMenuItem;
        private ToolStripMenuItem badgeFormatsToolStripMenuItem;
        private ToolStripMenuItem globalMessageToolStripMenuItem;
        private ToolStripMenuItem proximityReaderToolStripMenuItem;
        private ToolStripMenuItem otherToolStripMenuItem;
        private ToolStripMenuItem setTimeOnAllActiveClocksToolStripMenuItem;
        private ToolStripMenuItem globalClockTimeSetToolStripMenuItem;
        private ToolStripMenuItem iNFORPunchInsertToolStripMenuItem;
        private ToolStripMenuItem iNFOREmployeeAPIToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem;
        private ToolStripMenuItem showPunchCountsInLast24HoursToolStripMenuItem;
        private Label label73;
        private Label labelWelcome;
        private Label labelContext;
        private ToolStripMenuItem peopleSoftPunchAPIToolStripMenuItem;
        private ToolStripMenuItem stopCollectionOnAllActiveClocksToolStripMenuItem;
        private ToolStripMenuItem startCollectionOnAllActiveClocksToolStripMenuItem;
        private Label label74;
        private Label serverName;
        private ToolStripMenuItem timeSheetProcessorToolStripMenuItem;
        private ToolStripMenuItem timesheetViewerToolStripMenuItem;
        private ContextMenuStrip contextMenuStripEmployees;
        private ToolStripMenuItem timesheetToolStripMenuItem;
        /// <summary>
        /// This CheckBox starts unchecked. Its CheckedChanged event fires on changes made by code
        /// as well as on user clicks.
        /// </summary>
        private CheckBox ModifyGrid;
        private Button btnStatus_Refresh;
        private ToolStripMenuItem pingToolStripMenuItem;
        private Panel panel1;
        private Label labelClockCount;
        private Label label75;
        private Label labelClocksLicensed;
        private Label label79;
        private Label labelClocksActive;
        private Label label77;
        /// <summary>
        /// The IDOC strip departs from the earlier groups. Its dscr is a ToolStripComboBox rather
        /// than a text box, and it adds viewSQL and reset buttons after a separator.
        /// </summary>
        private ToolStrip toolStripCPNToutIDOC;
        private ToolStripLabel toolStripLabel21;
        private ToolStripLabel toolStripCPNToutIDOCid;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripTextBox toolStripCPNToutIDOCcnam;
        private ToolStripComboBox toolStripCPNToutIDOCcloc;
        private ToolStripSeparator toolStripSeparator39;
        private ToolStripButton toolStripCPNToutIDOCsave;
        private ToolStripComboBox toolStripCPNToutIDOCdscr;
        private Panel panelIDOCout;
        private DataGridView dataGridViewSDATA;
        private Label label76;
        private Label label78;
        private DataGridView dataGridViewIDOC_CONTROL;
        /// <summary>
        /// These three check boxes are independent controls. Nothing in a CheckBox makes them
        /// mutually exclusive, as radio buttons would be.
        /// </summary>
        private CheckBox checkBoxControlRecordRequired;
        private Label label80;
        private CheckBox checkBoxTrailerRecordRequired;
        private CheckBox checkBoxDataOnly;
        private ToolStripSeparator toolStripSeparator40;
        private ToolStripButton toolStripCPNToutIDOCviewSQL;
        private ToolStripButton toolStripCPNToutIDOCreset;
        private Label label81;
        private TextBox textBoxClockPunches;
        private ToolStripMenuItem punchGraphToolStripMenuItem;
        private ToolStripMenuItem allPunchesToolStripMenuItem;
        private ToolStripMenuItem punchGraphToolStripMenuItem1;
        private ToolStripMenuItem last30DaysToolStripMenuItem;
        private ToolStripMenuItem uploadDevCfgxmlToolStripMenuItem;
        private ToolStripMenuItem commCheckGroupToolStripMenuItem;
    }
}
