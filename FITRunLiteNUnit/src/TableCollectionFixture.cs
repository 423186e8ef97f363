/*
 * Tests TableCollection, which is a list of Table objects: adding, getting and setting by index,
 * Clear, and CopyTo. Setup adds three tables that share one row array and differ only in DocRef,
 * so DocRef shows which table sits at each position.
 */
using System;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the TableCollection.</summary>
	[TestFixture] public class TableCollectionFixture
	{
		private TableRow[]           m_rows;
		private TableCollection      m_Tables;

		[SetUp] public void Setup()
		{
			m_rows = new TableRow[5];

			// create the test data
			m_Tables = new TableCollection();
			Table tableA = new Table( m_rows, "testA" );
			m_Tables.Add( tableA );

			Table tableB = new Table( m_rows, "testB" );
			m_Tables.Add( tableB );

			Table tableC = new Table( m_rows, "testC" );
			m_Tables.Add( tableC );
		}

		/// <summary>
		/// Test the index property
		/// </summary>
		[Test] public void Index()
		{
			Assert.AreEqual( 3, m_Tables.Count );
			Assert.AreEqual( "testA",  m_Tables[0].DocRef, "tableA" );
			Assert.AreEqual( "testB",  m_Tables[1].DocRef, "tableB" );
			Assert.AreEqual( "testC",  m_Tables[2].DocRef, "tableC" );
			
			Table tableD = new Table( m_rows, "testD" );
			// The indexer setter replaces the table in place without changing Count.
			m_Tables[1] = tableD ;
			Assert.AreEqual( "testD",  m_Tables[1].DocRef, "tableD" );
			
			m_Tables.Clear();
			Assert.AreEqual( 0, m_Tables.Count );
		}

		/// <summary>
		/// Test the CopyTo property
		/// </summary>
		[Test] public void CopyTo()
		{
			// Set up the test data
			Table[] tableArray = new Table[3];
			Assert.IsNull( tableArray[0], "table-A" );
			Assert.IsNull( tableArray[1], "table-B" );
			Assert.IsNull( tableArray[2], "table-C" );

			// perform the test
			m_Tables.CopyTo( tableArray );
			Assert.AreEqual( "testA",    tableArray[0].DocRef, "tableA" );
			Assert.AreEqual( "testB",    tableArray[1].DocRef, "tableB" );
			Assert.AreEqual( "testC",    tableArray[2].DocRef, "tableC" );
		}

	}
}
