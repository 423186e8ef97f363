/*
 * Tests TestCaseCollection with the same add, indexer, Clear and CopyTo pattern used for the other
 * collections. The three cases come straight from the constructor, so each one has the default
 * Name of "default".
 */
using System;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the TestCaseCollection.</summary>
	[TestFixture] public class TestCaseCollectionFixture
	{
		private TestCaseCollection      m_TestCases;

		[SetUp] public void Setup()
		{
			// create the test data
			m_TestCases = new TestCaseCollection();
			
			TestCase testcaseA  = new TestCase();
			m_TestCases.Add( testcaseA );

			TestCase testcaseB  = new TestCase();
			m_TestCases.Add( testcaseB );

			TestCase testcaseC  = new TestCase();
			m_TestCases.Add( testcaseC );
		}

		/// <summary>
		/// Test the index property
		/// </summary>
		[Test] public void Index()
		{
			Assert.AreEqual( 3, m_TestCases.Count );
			// All three entries share that default name, so these asserts check only that the
			// entries are present, not their order.
			Assert.AreEqual( "default",    m_TestCases[0].Name, "testA" );
			Assert.AreEqual( "default",    m_TestCases[1].Name, "testB" );
			Assert.AreEqual( "default",    m_TestCases[2].Name, "testC" );
			
			TestCase testcaseD  = new TestCase();
			testcaseD.Name = "hello";
			// Giving the replacement a distinct name shows that the setter put it at index 1.
			m_TestCases[1] = testcaseD;
			Assert.AreEqual( "hello", m_TestCases[1].Name, "testD" );
			
			m_TestCases.Clear();
			Assert.AreEqual( 0, m_TestCases.Count );
		}

		/// <summary>
		/// Test the CopyTo property
		/// </summary>
		[Test] public void CopyTo()
		{
			// Set up the test data
			TestCase[] testcaseArray = new TestCase[3];
			Assert.IsNull( testcaseArray[0], " tests-A" );
			Assert.IsNull( testcaseArray[1], " tests-B" );
			Assert.IsNull( testcaseArray[2], " tests-C" );

			// perform the test
			m_TestCases.CopyTo( testcaseArray );
			Assert.AreEqual( "default",    testcaseArray[0].Name, "testA" );
			Assert.AreEqual( "default",    testcaseArray[1].Name, "testB" );
			Assert.AreEqual( "default",    testcaseArray[2].Name, "testC" );
		}

	}
}
