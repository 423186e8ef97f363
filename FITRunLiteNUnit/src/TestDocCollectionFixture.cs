/*
 * Checks the test document collection: ordered adding, replacing by index, clearing, removing one
 * item and copying into an array.
 */
using System;
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class TestDocCollectionFixture
	{
		private TestDocCollection m_TestDocs;

		[SetUp]
		public void Setup()
		{
			// SetUp rebuilds the collection before each test, so changes made by one test, such as
			// Clear or Remove, never carry into the next.
			m_TestDocs = new TestDocCollection();
			TestDoc doc1 = new TestDoc();
			doc1.Name = "one";
			m_TestDocs.Add(doc1);

			TestDoc doc2 = new TestDoc();
			doc2.Name = "two";
			m_TestDocs.Add(doc2);

			TestDoc doc3 = new TestDoc();
			doc3.Name = "three";
			m_TestDocs.Add(doc3);
		}

		[Test]
		public void Index()
		{
			Assert.AreEqual(3, m_TestDocs.Count);
			Assert.AreEqual("one", m_TestDocs[0].Name, "testA");
			Assert.AreEqual("two", m_TestDocs[1].Name, "testB");
			Assert.AreEqual("three", m_TestDocs[2].Name, "testC");

			TestDoc docD = new TestDoc();
			docD.Name = "hello";
			m_TestDocs[1] = docD;
			Assert.AreEqual("hello", m_TestDocs[1].Name, "DocD");

			m_TestDocs.Clear();
			Assert.AreEqual(0, m_TestDocs.Count);
		}

		[Test]
		public void Remove()
		{
			Assert.AreEqual(3, m_TestDocs.Count);
			TestDoc doc2 = m_TestDocs[1];
			Assert.AreEqual("two", doc2.Name, "testB");

			// Removing the middle document closes the gap: the count drops from 3 to 2 and "three"
			// moves from index 2 to index 1.
			m_TestDocs.Remove(doc2);
			Assert.AreEqual(2, m_TestDocs.Count);
			Assert.AreEqual("one", m_TestDocs[0].Name, "testA");
			Assert.AreEqual("three", m_TestDocs[1].Name, "testC");
		}

		[Test]
		public void CopyTo()
		{
			TestDoc[] tests = new TestDoc[3];
			Assert.IsNull(tests[0], " tests-A");
			Assert.IsNull(tests[1], " tests-B");
			Assert.IsNull(tests[2], " tests-C");

			// CopyTo fills the array from index 0 in collection order, overwriting the null slots
			// checked above.
			m_TestDocs.CopyTo(tests);
			Assert.AreEqual("one", tests[0].Name, "testA");
			Assert.AreEqual("two", tests[1].Name, "testB");
			Assert.AreEqual("three", tests[2].Name, "testC");
		}
	}
}
