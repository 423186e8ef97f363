/*
 * Turns a workbook into a test model and keeps that model for saving as XML. Spreadsheet opens the
 * workbook through a SpreadsheetApp and lists its pages, then turns each "$TEST$" tagged area into
 * a Table of string cells. TestDoc.Refresh builds one TestSuite per page name and hands each
 * page's tables to the suite. Each TestCase then reads its name and method from the table's first
 * row, column names from the second row and expected values from every later row. The typed
 * collection classes hold the lists, and the array properties copy them in and out for
 * XmlSerializer.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace FITRunLite
{
	/// <summary>
	/// Wraps a SpreadsheetApp and reads page names and tagged tables from a file. Each public read
	/// opens and closes the file itself, so no file stays open between calls.
	/// </summary>
	public class Spreadsheet
	{
		public const string TableTag = "$TEST$";
		private SpreadsheetApp m_SpreadsheetApp;

		/// <summary>
		/// Accepts only the name reported by Excel11Adapter.Instance and throws
		/// NotSupportedException for any other name, so constructing a TestDoc can throw too.
		/// </summary>
		public Spreadsheet(string AppName)
		{
			if (AppName != Excel11Adapter.Instance.Name)
				throw new NotSupportedException(String.Format("{0} is not supported by this program", AppName));

			m_SpreadsheetApp = Excel11Adapter.Instance;
		}

		public Spreadsheet(SpreadsheetApp app)
		{
			m_SpreadsheetApp = app;
		}

		/// <summary>
		/// Returns one name per page, in the order the file reports them. If any step fails, the
		/// error goes to Program.m_instance.ErrorMsg and the method returns null rather than
		/// throwing.
		/// </summary>
		public string[] GetTestSuiteNames(string filename)
		{
			string[] namelist = null;
			SpreadsheetFile file = null;
			try
			{
				if (!m_SpreadsheetApp.IsInstalled())
					throw new NotSupportedException("Excel is not installed on this machine");

				file = m_SpreadsheetApp.OpenFile(filename);
				
				SpreadsheetPage[] pages = file.Pages;
				namelist = new string[pages.Length];
				for (int i = 0; i < pages.Length; i++)
					namelist[i] = pages[i].Name;
			}
			catch (Exception e)
			{
				Program.m_instance.ErrorMsg("Spreadsheet.GetTestSuiteNames()", e.Message);
			}
			finally
			{
				// The finally block closes the file on both the success and the failure path. Any
				// exception from Close is swallowed so that it cannot hide the result or the
				// reported error.
				try 
				{
					if (file != null)
						file.Close();
				}
				catch (Exception)
				{
				}
			}
			return namelist;
		}

		/// <summary>
		/// Collects every tagged table on the page named TestSuiteName. If no page has that name,
		/// the result is an empty array; if an error occurs, it is reported and null is returned.
		/// </summary>
		public Table[] GetTables(string filename, string TestSuiteName)
		{
			Table[] tables = null;
			SpreadsheetFile file = null;
			try
			{
				if (!m_SpreadsheetApp.IsInstalled())
					throw new NotSupportedException("Excel is not installed on this machine");

				TableCollection tablelist = new TableCollection();
				file = m_SpreadsheetApp.OpenFile(filename);
				
				// find all cells that match the table tag "$TEST$"
				SpreadsheetPage[] pages = file.Pages;
				for (int i = 0; i < pages.Length; i++)
				{
					// The break means only the first page with a matching name is searched when
					// names repeat.
					if (TestSuiteName == pages[i].Name)
					{
						SpreadsheetPageArea pagearea = pages[i].FindFirstTag(TableTag);
						// Walks the tag matches one after another, with each FindNextTag
						// continuing from the previous area, until it returns null.
						for (SpreadsheetPageArea area = pagearea; area != null; area = pages[i].FindNextTag(area))
							tablelist.Add(MakeTable(area));
						break;
					}
				}

				tables = new Table[tablelist.Count];
				tablelist.CopyTo(tables);
			}
			catch (Exception e)
			{
				Program.m_instance.ErrorMsg("Spreadsheet.GetTables()", e.Message);
			}
			finally
			{
				try 
				{
					if (file != null)
						file.Close();
				}
				catch (Exception)
				{
				}
			}

			return tables;
		}

		/// <summary>
		/// Builds a rectangular grid from the tag cell. Height and width come from
		/// GetTableDimension, and every cell missing inside that rectangle becomes an empty string,
		/// so all rows get exactly numCols entries. DocRef is the address of the tag cell.
		/// </summary>
		public Table MakeTable(SpreadsheetPageArea topLeft)
		{
			if (topLeft == null)
				throw new ArgumentNullException("Spreadsheet.MakeTable() - topLeft");

			int numRows = GetTableDimension(topLeft, true);
			int numCols = GetTableDimension(topLeft, false);

			TableRow[] rows = new TableRow[numRows];
			for (int row = 0; row < numRows; row++)
			{
				string[] cells = new string[numCols];
				for (int col = 0; col < numCols; col++)
				{
					Cell cell = null;
					if ((cell = topLeft.GetCellAtOffset(row, col)) == null)
						cells[col] = "";
					else
						cells[col] = cell.ToString();
				}
				
				rows[row] = new TableRow(cells);
			}

			return new Table(rows, topLeft.GetAddress());
		}

		/// <summary>
		/// Counts non-null cells from the tag cell. For rows it walks down column offset 0 and
		/// stops at the first gap. For columns it walks across row offset 1, the header row, not
		/// the tag row. Example: a tag row with 3 filled cells over a header row with 4 filled
		/// cells gives a width of 4. If the header row is empty, the width is 0.
		/// </summary>
		public int GetTableDimension(SpreadsheetPageArea topLeft, bool Rows)
		{
			if (topLeft == null)
				throw new ArgumentNullException("Spreadsheet.GetTableDimension() - topLeft");

			int limit = 0;
			while (topLeft.GetCellAtOffset((Rows?limit:1), (Rows?0:limit)) != null)
				limit++;
			
			return limit;
		}
	}
	
	// <:************** class TableCollection ************

	public class TableCollection : ListCollection 
	{	
		public TableCollection() {}
		
		public Table this[int index] {
			get	{ return List[index] as Table; }
			set	{ List[index] = value; }
		}
		public int Add(Table item)			{ return List.Add(item); }
		public void CopyTo(Table[] arr)		{ List.CopyTo(arr, 0); }
	}

	// <:************** class Table ************

	public class Table
	{
		private TableRow[] m_rows;
		private string m_DocRef;

		/// <summary>
		/// Copies the row references into a new array, so later changes to the caller's array do
		/// not affect this table.
		/// </summary>
		public Table(TableRow[] rows, string DocRef)
		{
			m_rows = new TableRow[rows.Length];
			for (int i = 0; i < rows.Length; i++)
				m_rows[i] = rows[i];
			m_DocRef = DocRef;
		}

		public string DocRef
		{
			get { return m_DocRef; }
		}

		public int RowCnt
		{
			get	{ return m_rows.Length; }			
		}

		/// <summary>
		/// Width is taken from the first row alone. MakeTable gives every row the same length, and
		/// an empty table reports 0.
		/// </summary>
		public int ColCnt
		{
			get	{ return (((m_rows.Length > 0) && (m_rows[0] != null)) ? m_rows[0].GetColCnt() : 0); }
		}

		/// <summary>
		/// Returns null when row is past the last row or col is past the row's end, instead of
		/// throwing.
		/// </summary>
		public string GetCell(int row, int col)
		{
			string cell = null;
			if (row < m_rows.Length)
				cell = m_rows[row].GetCell(col);

			return cell;
		}
	}

	// <:************** class TableRow ************

	public class TableRow 
	{
		private string[] m_cells;
		public TableRow(string[] cells)
		{
			m_cells = new string[cells.Length];
			for (int i = 0; i < cells.Length; i++)
				m_cells[i] = cells[i];
		}

		public int GetColCnt()
		{
			return m_cells.Length;	
		}

		/// <summary>
		/// Returns null for an index at or beyond the end. A negative index is not checked here.
		/// </summary>
		public string GetCell(int index)
		{
			string cell = null;
			if (index < m_cells.Length)
				cell = m_cells[index];

			return cell;
		}
	}

	// <:************** class TestCaseCollection ************

	public class TestCaseCollection : ListCollection 
	{	
		public TestCaseCollection() {}
		
		public TestCase this[int index] {
			get	{ return List[index] as TestCase; }
			set	{ List[index] = value; }
		}
		public int Add(TestCase item)		{ return List.Add(item); }
		public void CopyTo(TestCase[] arr)	{ List.CopyTo(arr, 0); }
	}

	// <:************** class TestCase ************

	[XmlRoot("TestCase")]
	public class TestCase 
	{	
		// private data
		private string m_Name;
		private string m_DocRef;
		private string m_Method;
		private TestColCollection m_TestCols;
		private TestRowCollection m_TestRows;

		// layout of a test table in the spec
		// [TableTag]                  [TestCaseName]              [MethodName]
		// [ColumnName]                [ColumnName]                [ColumnName]...
		// [ExpectedValue]             [ExpectedValue]             [ExpectedValue]...

		public TestCase() 
		{
			m_Name = "default";
		}

		/// <summary>
		/// Fills the case from a grid laid out as described above. Example: a first row of
		/// "$TEST$", "Login", "CheckUser" gives Name "Login" and Method "CheckUser". With only two
		/// columns, Method becomes an empty string, and with one column Name becomes "(no name)".
		/// </summary>
		public void Initialise(Table table)
		{
			// the second cell in the first row is the name of the testcase
			m_Name = ((table.RowCnt > 0) && (table.ColCnt > 1)) ? table.GetCell(0, 1) : "(no name)";

			// this is the path to the original table in the spread sheet
			m_DocRef = table.DocRef;

			// the third cell in the first row is the method this test case uses
			m_Method = ((table.RowCnt > 0) && (table.ColCnt > 2)) ? table.GetCell(0, 2) : "";

			// Assigns through the properties so that the setters build fresh collections from the
			// returned arrays.
			TestCols = TestCol.ProcessHeaders(table);
			TestRows = TestRow.ProcessRows(table);
		}

		[XmlElement("Name")]
		public string Name 
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		[XmlElement("DocRef")]
		public string DocRef
		{
			get { return m_DocRef; }
			set { m_DocRef = value; }
		}

		[XmlElement("Method")]
		public string Method
		{
			get { return m_Method; }
			set { m_Method = value; }
		}

		/// <summary>
		/// Both accessors copy. The getter returns a new array and the setter rebuilds the
		/// collection from one, which is how XmlSerializer reads and restores the list.
		/// </summary>
		[XmlArray("TestColList"), XmlArrayItem("TestCol")]
		public TestCol[] TestCols
		{
			get { TestCol[] cols = new TestCol[m_TestCols.Count]; m_TestCols.CopyTo(cols); return cols; }
			set { m_TestCols = new TestColCollection(); for (int i = 0; i < value.Length; i++) m_TestCols.Add(value[i]); }
		}

		[XmlArray("TestRowList"), XmlArrayItem("TestRow")]
		public TestRow[] TestRows
		{
			get { TestRow[] rows = new TestRow[m_TestRows.Count]; m_TestRows.CopyTo(rows); return rows; }
			set { m_TestRows = new TestRowCollection(); for (int i = 0; i < value.Length; i++) m_TestRows.Add(value[i]); }
		}
	}

	// <:************** class TestCellCollection ************

	public class TestCellCollection : ListCollection 
	{	
		public TestCellCollection() {}
		
		public TestCell this[int index] {
			get	{ return List[index] as TestCell; }
			set	{ List[index] = value; }
		}
		public int Add(TestCell item)		{ return List.Add(item); }
		public void CopyTo(TestCell[] arr)	{ List.CopyTo(arr, 0); }
	}

	// <: ********************* class TestCell *********************
	[XmlRoot("TestCell")]
	public class TestCell
	{
		// private data
		private string m_Expected;	// the expected result

		public TestCell() { }

		[XmlElement("Expected")]
		public string Expected
		{
			get { return m_Expected; }
			set { m_Expected = value; }
		}
	}

	// <:************** class TestColCollection ************

	public class TestColCollection : ListCollection 
	{	
		public TestColCollection() {}
		
		public TestCol this[int index] {
			get	{ return List[index] as TestCol; }
			set	{ List[index] = value; }
		}
		public int Add(TestCol item)		{ return List.Add(item); }
		public void CopyTo(TestCol[] arr)	{ List.CopyTo(arr, 0); }
	}


	// <:**************************** class TestCol ********************

	[XmlRoot("TestCol")]
	public class TestCol
	{
		private string m_Name;

		public TestCol() { }

		public TestCol(string aName) 
		{ 
			m_Name = aName; 
		}

		/// <summary>
		/// Makes one TestCol for each column of row 1, using the header text as the name. A table
		/// with fewer than two rows gives an empty array.
		/// </summary>
		public static TestCol[] ProcessHeaders(Table table)
		{
			TestCol[] TestCols = new TestCol[0];

			TestColCollection templist = new TestColCollection();
			if (table.RowCnt > 1)
			{
				for (int col = 0; col < table.ColCnt; col++)
				{
					templist.Add(new TestCol(table.GetCell(1 , col)));
				}
			}

			TestCols = new TestCol[templist.Count];
			templist.CopyTo(TestCols);

			return TestCols;
		}

		[XmlElement("Name")]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
	}


	// <:**************  TestDocCollection ************

	public class TestDocCollection : ListCollection 
	{	
		public TestDocCollection() {}
		
		public TestDoc this[int index] {
			get	{ return List[index] as TestDoc; }
			set	{ List[index] = value; }
		}
		public int Add(TestDoc item)		{ return List.Add(item); }
		public void Remove(TestDoc item)	{ List.Remove(item); }
		public void CopyTo(TestDoc[] arr)   { List.CopyTo(arr, 0); }
	}

	// <:*************** class TestDoc ****************
	[XmlRoot("TestDoc")]
	public class TestDoc : DocumentItem
	{
		/// <summary>
		/// Read through the Diagnostics switch named "UseExcel11" in the application configuration.
		/// </summary>
		static System.Diagnostics.BooleanSwitch UseExcel11 = new System.Diagnostics.BooleanSwitch("UseExcel11", "Use Excel 11.0 Library");

		private string m_Name;			
		private string m_WebPage;			// web page where tests should be run
		private string m_SpecFilename;		// the spec
		private string m_FITinputFileDir;	// dir where FIT input files are stored
		private string m_FIToutputFileDir;	// dir where FIT results are stored
		private string m_SpecFileMAC;		// hash value of the spec
		private Spreadsheet m_Spreadsheet;
		private TestSuiteCollection m_TestSuites;	// list of all test suites
		
		/// <summary>
		/// Whichever way the switch is set, the application name passed on is "Excel11".
		/// </summary>
		public TestDoc()
		{
			m_TestSuites = new TestSuiteCollection();
			m_Name = "default";

			string appname = Excel11Adapter.ProductName;

			if (UseExcel11.Enabled)
				appname = Excel11Adapter.ProductName;

			m_Spreadsheet = new Spreadsheet(appname);
		}

		/// <summary>
		/// Must be called before Notify or SetDirty, because both throw InvalidOperationException
		/// while no parent is set.
		/// </summary>
		public override void SetParent(DocumentItem parent)
		{
			if (parent == null)
				throw new ArgumentNullException("TestDoc.SetParent(): parent");

			m_Parent = parent;
		}

		// bubble up notifications
		public override void Notify(DocChangeEventArgs e)
		{
			if (m_Parent == null)
				throw new System.InvalidOperationException("TestDoc.Notify(): m_Parent is null");

			m_Parent.Notify(e);
		}

		public override void SetDirty(bool val)
		{
			if (m_Parent == null)
				throw new System.InvalidOperationException("TestDoc.SetDirty(): m_Parent is null");

			m_Parent.SetDirty(val);
		}

		/// <summary>
		/// Reloads only when the spec file exists and its hash differs from the stored one. A
		/// document that has never been loaded has a null MAC, so its first Refresh always loads. A
		/// missing or unreadable file leaves the current suites untouched.
		/// </summary>
		public override void Refresh()
		{
			// if the spec has changed then reload and recalculate the MAC
			if (File.Exists(m_SpecFilename))
			{
				string hash = Program.GetHashForFile(m_SpecFilename);
				if (hash != m_SpecFileMAC)
				{
					// the spreadsheet has changed so we need to reload the tests from it
					// The suites are read from every page, then replace the old ones before the new
					// hash is stored. A page that cannot be read (its error already reported) leaves
					// the old suites and hash, so the next Refresh tries again.
					string[] TestSuiteNames = m_Spreadsheet.GetTestSuiteNames(m_SpecFilename);
					if (TestSuiteNames == null)
						return;
					TestSuiteCollection suites = new TestSuiteCollection();
					foreach (string suiteName in TestSuiteNames)
					{
						Table[] tables = m_Spreadsheet.GetTables(m_SpecFilename, suiteName);
						if (tables == null)
							return;
						TestSuite suite = new TestSuite();
						suite.Initialise(suiteName, tables);
						suites.Add(suite);
					}
					m_TestSuites.Clear();
					foreach (TestSuite suite in suites)
						m_TestSuites.Add(suite);

					// Assigning through the property, not the field, also resets the parent
					// Project's LastTestRun and sends a document notification.
					SpecFileMAC = hash;
					NotifyDoc(m_TestSuites);
				}
			}
		}

		/// <summary>
		/// Passing null returns the first suite, or null if there are none. Otherwise it finds
		/// lastsuite by Equals and returns the suite after it. It returns null when lastsuite is
		/// the last one or is not in the list, which ends a loop that calls it repeatedly.
		/// </summary>
		public TestSuite GetNextTestSuite(TestSuite lastsuite)
		{
			TestSuite suite = null;
			if (lastsuite == null)
				suite = (m_TestSuites.Count > 0) ? m_TestSuites[0] : null;
			else
			{
				for (int i = 0; i < m_TestSuites.Count; i++)
				{
					if (m_TestSuites[i].Equals(lastsuite) && ((i+1) < m_TestSuites.Count))
					{
						suite = m_TestSuites[i+1];
						break;
					}
				}
			}

			return suite;
		}

		/// <summary>
		/// Adds up the case counts of all suites. Example: suites holding 3 and 5 cases give 8.
		/// </summary>
		public int GetTestCaseCount()
		{
			int count = 0;
			foreach (TestSuite suite in m_TestSuites)
				count += suite.GetTestCaseCount();

			return count;
		}

		/// <summary>
		/// Returns the live collection, not a copy, so changes the caller makes alter this
		/// document.
		/// </summary>
		public TestSuiteCollection GetTestSuites()
		{
			return m_TestSuites;
		}

		[XmlElement("Name")]
		public string Name 
		{
			get { return m_Name; }
			// The assignment expression passes the new value to NotifyDoc after the field is
			// updated. The setters below follow the same pattern.
			set { NotifyDoc(m_Name = value); }
		}

		[XmlElement("WebPage")]
		public string WebPage
		{
			get { return m_WebPage; }
			set { NotifyDoc(m_WebPage = value); }
		}

		[XmlElement("SpecFilename")]
		public string SpecFilename
		{
			get { return m_SpecFilename; }
			set { NotifyDoc(m_SpecFilename = value); }
		}

		[XmlElement("FITInputDir")]
		public string FITInputDir
		{
			get { return m_FITinputFileDir; }
			set { NotifyDoc(m_FITinputFileDir = value); }
		}

		[XmlElement("FITOutputDir")]
		public string FITOutputDir
		{
			get { return m_FIToutputFileDir; }
			set { NotifyDoc(m_FIToutputFileDir = value); }
		}

		[XmlElement("SpecFileMAC")]
		public string SpecFileMAC
		{
			get { return m_SpecFileMAC; }
			set 
			{ 
				// The "as" cast yields null when there is no parent or the parent is not a
				// Project. In that case only the notification runs.
				Project proj = m_Parent as Project;
				if (proj != null)
					proj.LastTestRun = Project.InvalidTestRunDesc;
				NotifyDoc(m_SpecFileMAC = value); 
			}
		}

		[XmlArray("TestSuiteList"), XmlArrayItem("TestSuite")]
		public TestSuite[] TestSuites
		{
			get { TestSuite[] list = new TestSuite[m_TestSuites.Count]; m_TestSuites.CopyTo(list); return list; }
			set 
			{ 
				m_TestSuites = new TestSuiteCollection(); 
				for (int i = 0; i < value.Length; i++) 
					m_TestSuites.Add(value[i]); 
				NotifyDoc(m_TestSuites);
			}
		}
	}

	// <:**************  TestRowCollection ************

	public class TestRowCollection : ListCollection 
	{	
		public TestRowCollection() {}
		
		public TestRow this[int index] {
			get	{ return List[index] as TestRow; }
			set	{ List[index] = value; }
		}
		public int Add(TestRow item)		{ return List.Add(item); }
		public void CopyTo(TestRow[] arr)   { List.CopyTo(arr, 0); }
	}

	// <:************** Class TestRow ************
	[XmlRoot("TestRow")]
	public class TestRow
	{
		// private data
		private TestCellCollection m_TestCells;

		public TestRow() 
		{
			m_TestCells = new TestCellCollection();
		}

		/// <summary>
		/// Appends a cell and trims the expected text before storing it. Because of the trim, an
		/// expected value of " 42 " is stored as "42".
		/// </summary>
		public void AddNewTestCell(string aExpected)
		{
			m_TestCells.Add(new TestCell());
			m_TestCells[m_TestCells.Count-1].Expected = aExpected.Trim();
		}

		/// <summary>
		/// Expected values start at row index 2, after the tag row and the header row. Each later
		/// row gives one TestRow with one cell per column. A table with zero columns never creates
		/// a TestRow, so it gives no rows.
		/// </summary>
		public static TestRow[] ProcessRows(Table table)
		{
			TestRow[] rows = new TestRow[0];

			TestRowCollection templist = new TestRowCollection();
			for (int row = 2; row < table.RowCnt; row++)
			{
				TestRow trow = null;
				for (int col = 0; col < table.ColCnt; col++)
				{
					if (trow == null)
						trow = new TestRow();

					string cell = table.GetCell(row, col);
					trow.AddNewTestCell(cell);
				}
				
				if (trow != null)
					templist.Add(trow);
			}

			rows = new TestRow[templist.Count];
			templist.CopyTo(rows);

			return rows;
		}

		[XmlArray("TestCellList"), XmlArrayItem("TestCell")]
		public TestCell[] TestCells
		{
			get { TestCell[] c = new TestCell[m_TestCells.Count]; m_TestCells.CopyTo(c); return c; }
			set { m_TestCells = new TestCellCollection(); for (int i = 0; i < value.Length; i++) m_TestCells.Add(value[i]); }
		}
	}

	// <:**************  TestSuiteCollection ************

	public class TestSuiteCollection : ListCollection 
	{	
		public TestSuiteCollection() {}
		
		public TestSuite this[int index] {
			get	{ return List[index] as TestSuite; }
			set	{ List[index] = value; }
		}

		public int Add(TestSuite item)		{ return List.Add(item); }
		public void CopyTo(TestSuite[] arr) { List.CopyTo(arr, 0); }
	}

	// <:************** Class TestSuite ************
	[XmlRoot("TestSuite")]
	public class TestSuite 
	{
		// private data
		private string m_Name;
		private string m_FITInputFile;
		private string m_FITOutputFile;
		private string m_FixturePath;
		private TestCaseCollection m_TestCases;

		public TestSuite()
		{
			m_TestCases = new TestCaseCollection();
		}

		/// <summary>
		/// Sets the name and appends one TestCase per table in the given order. It does not clear
		/// existing cases, so calling it twice on one suite doubles them.
		/// </summary>
		public void Initialise(string TestSuiteName, Table[] tables)
		{
			m_Name = TestSuiteName;

			foreach (Table table in tables)
			{
				TestCase TestCase = new TestCase();
				TestCase.Initialise(table);
				m_TestCases.Add(TestCase);
			}
		}

		public string GetInfo()
		{
			// Example: a suite named "Login" holding 3 cases gives "Running the 3 tests found in
			// Login".
			return String.Format("Running the {0} tests found in {1}", GetTestCaseCount(), Name);
		}

		public int GetTestCaseCount()
		{
			return m_TestCases.Count;
		}

		[XmlElement("Name")]
		public string Name 
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		[XmlElement("FITInputFile")]
		public string FITInputFile
		{
			get { return m_FITInputFile; }
			set { m_FITInputFile = value; }
		}

		[XmlElement("FITOutputFile")]
		public string FITOutputFile
		{
			get { return m_FITOutputFile; }
			set { m_FITOutputFile = value; }
		}

		[XmlElement("FixturePath")]
		public string FixturePath
		{
			get { return m_FixturePath; }
			set { m_FixturePath = value; }
		}

		[XmlArray("TestCaseList"), XmlArrayItem("TestCase")]
		public TestCase[] TestCases
		{
			get { TestCase[] t = new TestCase[m_TestCases.Count]; m_TestCases.CopyTo(t); return t; }
			set { m_TestCases = new TestCaseCollection(); for (int i = 0; i < value.Length; i++) m_TestCases.Add(value[i]); }
		}
	}
}
