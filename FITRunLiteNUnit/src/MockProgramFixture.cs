/*
 * Checks the document lifecycle of the MockProgram singleton: creating, loading and saving a
 * document, the rule that a dirty document blocks NewDocument and LoadDocument, and the "caller:
 * message" error text read back through MockGetErrorMsg. MockProgram.Instance is shared by every
 * test, so each test depends on the reset done by the SetUp method.
 */
using NUnit.Framework;
using System.Windows.Forms;

using FITRunLite;

namespace FITRunLiteNUnit
{
[TestFixture]
public class MockProgramFixture
{
	/// <summary>
	/// Empties the singleton's document and clears its stored error before every test. Without
	/// this, a document or message left by an earlier test in any fixture would change what
	/// GetDocument and MockGetErrorMsg return.
	/// </summary>
	[SetUp]
	public void DoTestCaseSetup()
	{
		MockProgram.Instance.EmptyDocument();
		MockProgram.Instance.MockClearErrorMsg();
	}

	[Test]
	public void ErrorMsg()
	{
		MockProgram.Instance.ErrorMsg("ErrorMsg()","This is an error!");
		Assert.AreEqual("ErrorMsg(): This is an error!", MockProgram.Instance.MockGetErrorMsg(), "Error message");
		Document doc = Document.Load("dummy", null);
		string tmpMsg = "Document.Load(): Could not find file";
		// Only the prefix is compared, so whatever follows "Could not find file" in the message is
		// not pinned.
		Assert.AreEqual(tmpMsg, MockProgram.Instance.MockGetErrorMsg().Substring(0,tmpMsg.Length), "Error message");
	}


	[Test]
	public void DocumentSave()
	{
		Assert.IsNull(MockProgram.Instance.GetDocument(),"document is initially null");
		MockProgram.Instance.NewDocument(null);
		Assert.IsNotNull(MockProgram.Instance.GetDocument(),"new document created");
		// A new document has no file name, so SaveDocument returns false until SaveAsDocument
		// supplies one.
		Assert.IsFalse(MockProgram.Instance.SaveDocument(),"can't save document without setting filename");
		MockProgram.Instance.SaveAsDocument("dummy");
		Assert.AreEqual("dummy", MockProgram.Instance.GetDocument().GetFileName(),"filename is set by saveas parameter");
		Assert.IsTrue(MockProgram.Instance.SaveDocument(),"can now save document as saveas set filename");
	}

	[Test]
	public void DocumentLoad()
	{
		MockProgram.Instance.LoadDocument("dummy", null);
		Assert.AreEqual("dummy", MockProgram.Instance.GetDocument().GetFileName(),"filename is set by load parameter");
		Assert.IsTrue(MockProgram.Instance.SaveDocument(),"can now save document as load set filename");
	}

	[Test]
	public void NewDocumentSaveChanges()
	{
		MockProgram.Instance.NewDocument(null);
		// A freshly created document counts as dirty, so the next NewDocument is refused until
		// SaveAsDocument clears the flag.
		Assert.IsTrue(MockProgram.Instance.GetDocument().IsDirty(), "no changes found in new document");
		Assert.IsFalse(MockProgram.Instance.NewDocument(null), "can't create new document until changes saved (or discarded)");
		MockProgram.Instance.SaveAsDocument("dummy");
		Assert.IsFalse(MockProgram.Instance.GetDocument().IsDirty(), "no changes found in saved document");
		Assert.IsTrue(MockProgram.Instance.NewDocument(null), "can create new document as changes saved");
	}

	[Test]
	public void NewDocumentDiscardChanges()
	{
		MockProgram.Instance.NewDocument(null);
		MockProgram.Instance.GetDocument().Project.Name = "123456";
		Assert.IsFalse(MockProgram.Instance.NewDocument(null), "can't create new document until changes saved (or discarded)");
		// Clearing the dirty flag directly takes the place of the user discarding changes.
		MockProgram.Instance.GetDocument().SetDirty(false);
		Assert.IsTrue(MockProgram.Instance.NewDocument(null), "can create new document as changes discarded");
	}

	[Test]
	public void LoadDocumentDiscardChanges()
	{
		MockProgram.Instance.NewDocument(null);
		MockProgram.Instance.GetDocument().Project.Name = "123456";
		Assert.IsFalse(MockProgram.Instance.LoadDocument("dummy", null), "can't load document until changes discarded (or saved)");
		MockProgram.Instance.GetDocument().SetDirty(false);
		Assert.IsTrue(MockProgram.Instance.LoadDocument("dummy", null), "can load document as changes discarded");
	}

	[Test]
	public void SaveNullDocument()
	{
		Assert.IsFalse(MockProgram.Instance.SaveDocument(), "can't save null document");
	}

	[Test]
	public void SaveAsNullDocument()
	{
		// With no document, SaveAsDocument records an error naming itself and saves nothing.
		MockProgram.Instance.SaveAsDocument("dummy");
		Assert.AreEqual("MockProgram.SaveAsDocument(): m_Document is null", MockProgram.Instance.MockGetErrorMsg(), "error message");
	}

} // class MockProgramFixture
} // namespace
