/*
 * Checks that the suite collection keeps suites in the order added, replaces one by index, empties
 * on Clear and copies into an array in the same order.
 */
using System;
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class TestSuiteCollectionFixture
	{
		private TestSuiteCollection m_TestSuites;

		[SetUp]
		public void Setup()
		{
			// SetUp builds a fresh collection before each test, so Clear in Index never leaves the
			// CopyTo test with an empty collection.
			m_TestSuites = new TestSuiteCollection();
			TestSuite suite1 = new TestSuite();
			suite1.Name = "one";
			m_TestSuites.Add(suite1);

			TestSuite suite2 = new TestSuite();
			suite2.Name = "two";
			m_TestSuites.Add(suite2);

			TestSuite suite3 = new TestSuite();
			suite3.Name = "three";
			m_TestSuites.Add(suite3);
		}

		[Test]
		public void Index()
		{
			Assert.AreEqual(3, m_TestSuites.Count);
			Assert.AreEqual("one", m_TestSuites[0].Name, "testA");
			Assert.AreEqual("two", m_TestSuites[1].Name, "testB");
			Assert.AreEqual("three", m_TestSuites[2].Name, "testC");

			TestSuite suiteB = new TestSuite();
			suiteB.Name = "four";
			m_TestSuites[1] = suiteB;
			Assert.AreEqual("four", m_TestSuites[1].Name, "testD");

			m_TestSuites.Clear();
			Assert.AreEqual(0, m_TestSuites.Count);
		}

		[Test]
		public void CopyTo()
		{
			TestSuite[] tests = new TestSuite[3];
			Assert.IsNull(tests[0], " tests-A");
			Assert.IsNull(tests[1], " tests-B");
			Assert.IsNull(tests[2], " tests-C");

			// The array is sized to the collection's count, and CopyTo fills it from index 0 in
			// collection order.
			m_TestSuites.CopyTo(tests);
			Assert.AreEqual("one", tests[0].Name, "testA");
			Assert.AreEqual("two", tests[1].Name, "testB");
			Assert.AreEqual("three", tests[2].Name, "testC");
		}
	}
}
