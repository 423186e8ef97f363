/*
 * Hides the spreadsheet application behind SpreadsheetApp and SpreadsheetFile so callers can open
 * workbooks without touching COM types. Excel11Adapter is the only implementation here, and it
 * owns one Excel automation instance for the whole process.
 */
using System;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	/// <summary>
	/// Summary description for SpreadsheetApp.
	/// </summary>
	public abstract class SpreadsheetApp
	{
		public abstract bool IsInstalled();
		public abstract string Name {get;}
		public abstract SpreadsheetFile OpenFile(string filename);
	}

	/// <summary>
	/// Stock Singleton
	/// </summary>
	public class Excel11Adapter:SpreadsheetApp
	{
		private static Excel11Adapter m_Instance = null;
		public const string ProductName = "Excel11";
		/// <summary>
		/// Null when Excel could not be started; IsInstalled and OpenFile both check it.
		/// </summary>
		private Excel.Application m_excel = null;

		private Excel11Adapter()
		{
		}

		public static Excel11Adapter Instance
		{
			// (set accessor is invalid on static properties)
			get
			{
				if(m_Instance == null)
				{
					// A failed COM start is swallowed. The adapter still exists with m_excel null
					// and is never retried, so IsInstalled reports false and OpenFile throws.
					try
					{
						m_Instance = new Excel11Adapter();
						m_Instance.m_excel = new Excel.ApplicationClass();
					}
					catch(System.Exception)
					{}
				}
				return m_Instance;
			}
		}

		public override bool IsInstalled()
		{
			return (m_Instance.m_excel != null ? true:false);
		}

		public override string Name
		{
			get{return ProductName;}
		}

		/// <summary>
		/// IMPLEMENTATION SPECIFIC METHOD
		/// </summary>
		/// <param name="Filename"></param>
		/// <returns></returns>
		public override SpreadsheetFile OpenFile(string Filename)
		{
			if(this.m_excel == null)
				throw new System.InvalidOperationException("Excel11Adapter.OpenFile() - m_excel");
			Excel.Workbook workbook = null;
			string filename = System.IO.Path.GetFileName(Filename);

			// Open workbooks are matched by file name only, so an open file with the same name in
			// a different folder is reused instead.
			foreach(Excel.Workbook tmpWorkbook in this.m_excel.Workbooks)
				if(tmpWorkbook.Name == filename)
				{
					workbook = tmpWorkbook;
					break;
				}
			if(workbook == null)
			{
				object readOnly;
				// Boxed as object because the interop Open method takes object parameters. The
				// workbook opens read-only, and Type.Missing leaves every other argument at
				// Excel's default.
				readOnly = true;

				workbook = this.m_excel.Workbooks.Open(Filename,
					System.Type.Missing,  // UpdateLinks
					readOnly,	// ReadOnly
					System.Type.Missing,  // Format
					System.Type.Missing,  // Password
					System.Type.Missing,  // WriteResPassword
					System.Type.Missing,  // IgnoreReadOnlyRecommended
					System.Type.Missing,  // Origin
					System.Type.Missing,  // Delimiter
					System.Type.Missing,  // Editable 
					System.Type.Missing,  // Notify
					System.Type.Missing,  // Converter
					System.Type.Missing,  // AddToMRU
					System.Type.Missing,  // Local
					System.Type.Missing   // CorruptLoad
					);
			}
			return new Excel11Workbook(workbook);
		}
	}
}
