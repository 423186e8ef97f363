/*
 * Tests TestCellCollection: adding, reading and replacing by index, Clear, and CopyTo. Setup adds
 * three cells whose Expected values are "one", "two" and "three", so those values show each
 * position and the order in which cells were added.
 */
using System;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the TestCellCollection.</summary>
	[TestFixture] public class TestCellCollectionFixture
	{
		private TestCellCollection      m_TestCells;

		[SetUp] public void Setup()
		{
			// create the test data
			m_TestCells = new TestCellCollection();
			
			TestCell testcellA  = new TestCell();
			testcellA.Expected = "one";
			m_TestCells.Add( testcellA );

			TestCell testcellB  = new TestCell();
			testcellB.Expected = "two";
			m_TestCells.Add( testcellB );

			TestCell testcellC  = new TestCell();
			testcellC.Expected = "three";
			m_TestCells.Add( testcellC );
		}

		/// <summary>
		/// Test the index property
		/// </summary>
		[Test] public void Index()
		{
			Assert.AreEqual( 3, m_TestCells.Count );
			// Index order matches the order of Add calls.
			Assert.AreEqual( "one",    m_TestCells[0].Expected, "testA" );
			Assert.AreEqual( "two",    m_TestCells[1].Expected, "testB" );
			Assert.AreEqual( "three",  m_TestCells[2].Expected, "testC" );
			
			TestCell testcellD  = new TestCell();
			testcellD.Expected = "hello";
			// The setter swaps the cell at index 1 without changing Count.
			m_TestCells[1] = testcellD;
			Assert.AreEqual( "hello", m_TestCells[1].Expected, "cellD" );
			
			m_TestCells.Clear();
			Assert.AreEqual( 0, m_TestCells.Count );
		}

		/// <summary>
		/// Test the CopyTo property
		/// </summary>
		[Test] public void CopyTo()
		{
			// Set up the test data
			TestCell[] testcellArray = new TestCell[3];
			Assert.IsNull( testcellArray[0], " tests-A" );
			Assert.IsNull( testcellArray[1], " tests-B" );
			Assert.IsNull( testcellArray[2], " tests-C" );

			// perform the test
			m_TestCells.CopyTo( testcellArray );
			Assert.AreEqual( "one",    testcellArray[0].Expected, "testA" );
			Assert.AreEqual( "two",    testcellArray[1].Expected, "testB" );
			Assert.AreEqual( "three",  testcellArray[2].Expected, "testC" );
		}

	}
}
