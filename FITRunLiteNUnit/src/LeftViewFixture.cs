/*
 * Exercises LeftView against a real TreeView. Each test builds a project root with CreateRootNode,
 * then adds test document and suite nodes beneath it, either directly or by passing a Document and
 * a DocChangeEventArgs to Update. It then checks node text, Tag objects, image indices and
 * selection. The tree is read by position: m_tree.Nodes[0] is the project, its children are test
 * documents and their children are suites. Several tests rely on new projects and test documents
 * showing the text "default" until they are named, and the static helpers are called with the root
 * node that CreateRootNode returns.
 */
using System ;
using FITRunLite ;
using System.Windows.Forms ;
using NUnit.Framework ;

namespace FITRunLiteNUnit
{
	/// <summary>
	/// Tests for the tree view of projects, test documents and test suites.
	/// </summary>
	[TestFixture]
	public class LeftViewFixture
	{
		/// <summary>
		/// The view under test; it writes into m_tree, which the tests inspect directly.
		/// </summary>
		private LeftView m_view ;
		private TreeView m_tree ;

		/// <summary>
		/// Runs before every test, so each one starts with an empty tree and no project; a tree
		/// shared across tests would leave earlier nodes at Nodes[0] and break the positional
		/// checks.
		/// </summary>
		[SetUp] 
		public void Setup()
		{
			m_tree = new TreeView() ;
			m_view = new LeftView( m_tree ) ;
		}

		[Test]
		public void GetProject()
		{
			Project project = new Project();
			// Before CreateRootNode both lookups must return null rather than throw.
			Assert.IsNull( m_view.GetProject(), "Project not set in view" ) ;
			Assert.IsNull( m_view.GetProjectNode(), "Project node not found" );
			m_view.CreateRootNode( project ) ;
			Assert.AreSame( project, m_view.GetProject(), "Project set in view" ) ;
			Assert.IsNotNull( m_view.GetProjectNode(), "Project node created" );
		}

		[Test]
		public void GetProjectSelected()
		{
			Project project = new Project();
			Assert.IsNull( m_view.GetProjectSelected(), "no project in view" ) ;
			m_view.CreateRootNode( project ) ;
			// CreateRootNode leaves the root selected, so the project counts as the selection
			// without any user action.
			Assert.AreSame( project, m_view.GetProjectSelected(), "Project selected in view" ) ;
		}

		[Test]
		public void GetTestDocSelected()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			// The root, not a document node, is selected at this point, so no test document is
			// reported.
			Assert.IsNull( m_view.GetTestDocSelected(), "no project in view" ) ;
			TestDoc testdoc = new TestDoc() ;
			// The node is added under the root even though testdoc was never added to the project.
			TreeNode node = m_view.CreateTestDocNode( testdoc ) ;
			m_tree.SelectedNode = node ;
			Assert.AreSame( testdoc, m_view.GetTestDocSelected(), "TestDoc selected in view" ) ;
		}

		[Test]
		public void GetSelectedNode()
		{
			Project project = new Project();
			Assert.IsNull( m_view.GetSelectedNode(), "no items selected" ) ;
			m_view.CreateRootNode( project ) ;
			// The selected node is the root, whose Tag is the project object itself.
			TreeNode node = m_view.GetSelectedNode() ;
			Assert.IsNotNull( node ) ;
			Assert.AreSame( project, node.Tag, "Project selected in view" ) ;
		}

		[Test]
		public void UpdateDocument()
		{
			Document doc = new Document() ;
			Project projectA = new Project();
			m_view.CreateRootNode( projectA ) ;
			Project projectB = new Project();
			projectB.Name = "test000" ;
			doc.Project = projectB ;
			// change project in doc doesn't affect view...
			Assert.AreEqual("default", m_tree.Nodes[0].Text, "projectA" ) ;
			DocChangeEventArgs args = new DocChangeEventArgs( doc ) ;
			// Update reads doc.Project, so the root text changes from "default" to "test000" even
			// though the view was built with projectA.
			m_view.Update( doc, args ) ;
			// now that update has been call the project name will be update
			Assert.AreEqual("test000", m_tree.Nodes[0].Text, "projectB" ) ;
		}


		[Test]
		public void UpdateProject()
		{
			Document doc = new Document() ;
			Project projectA = new Project();
			m_view.CreateRootNode( projectA ) ;
			Project projectB = new Project();
			projectB.Name = "test000" ;
			doc.Project = projectB ;
			// change project in doc doesn't affect view...
			Assert.AreEqual("default", m_tree.Nodes[0].Text, "projectA" ) ;
			// Same as UpdateDocument, but the event wraps the project instead of the document; the
			// root is still expected to show projectB's name.
			DocChangeEventArgs args = new DocChangeEventArgs( doc.Project ) ;
			m_view.Update( doc, args ) ;
			// now that update has been call the project name will be update
			Assert.AreEqual("test000", m_tree.Nodes[0].Text, "projectB" ) ;
		}

		[Test]
		public void UpdateProjectName()
		{
			Document doc = new Document() ;
			Project projectA = new Project();
			m_view.CreateRootNode( projectA ) ;
			doc.Project = projectA ;
			// change project in doc doesn't affect view...
			Assert.AreEqual("default", m_tree.Nodes[0].Text, "projectA" ) ;
			projectA.Name = "9999" ;
			// The event wraps only the new name string; the root text must follow projectA.Name,
			// going from "default" to "9999".
			DocChangeEventArgs args = new DocChangeEventArgs( doc.Project.Name ) ;
			m_view.Update( doc, args ) ;
			// now that update has been call the project name will be update
			Assert.AreEqual("9999", m_tree.Nodes[0].Text, "projectA" ) ;
		}


		[Test]
		public void UpdateTestDocs()
		{
			Document doc = new Document() ;
			Project projectA = new Project();
			m_view.CreateRootNode( projectA ) ;
			doc.Project = projectA ;
			Assert.AreEqual( 0, m_tree.Nodes[0].Nodes.Count, "no docs" ) ;
			TestDoc A = new TestDoc() ;
			A.Name = "333" ;
			projectA.AddTestDoc( A, "dir" ) ;
			// The event carries the project's whole test document collection; one child node per
			// document is expected under the root.
			DocChangeEventArgs args = new DocChangeEventArgs( doc.Project.GetTestDocs() ) ;
			m_view.Update( doc, args ) ;
			// now that update has been call the test doc nodes will be created
			Assert.AreEqual("333", m_tree.Nodes[0].Nodes[0].Text, "projectA" ) ;
		}

		[Test]
		public void UpdateTestDocName()
		{
			Document doc = new Document() ;
			Project projectA = new Project();
			m_view.CreateRootNode( projectA ) ;
			doc.Project = projectA ;
			TestDoc A = new TestDoc();
			projectA.AddTestDoc( A, "dir" ) ;
			DocChangeEventArgs args = new DocChangeEventArgs( doc.Project.GetTestDocs() ) ;
			m_view.Update( doc, args ) ;
			Assert.AreEqual( 1, m_tree.Nodes[0].Nodes.Count, "one doc" ) ;
			// Renaming the document does not touch its node; the second Update below must bring
			// the first child's text to "369".
			A.Name = "369" ;

			args = new DocChangeEventArgs( A.Name ) ;
			m_view.Update( doc, args ) ;
			// now that update has been call the test doc name will be update
			Assert.AreEqual("369", m_tree.Nodes[0].Nodes[0].Text, "projectA" ) ;
		}

		[Test]
		public void UpdateTestSuites()
		{
			Document doc = new Document() ;
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			doc.Project = project ;
			TestDoc A = new TestDoc() ;
			project.AddTestDoc( A, "dir" ) ;
			DocChangeEventArgs args = new DocChangeEventArgs( doc.Project.GetTestDocs() ) ;
			m_view.Update( doc, args ) ;
			Assert.AreEqual( 1, m_tree.Nodes[0].Nodes.Count, "one doc" ) ;
			TestSuite[] suites = new TestSuite[1];
			suites[0] = new TestSuite();
			suites[0].Name = "111";
			// Suites are assigned as a whole array; the one named "111" must appear as the first
			// child of the document node after the next Update.
			A.TestSuites = suites ;

			args = new DocChangeEventArgs( A.GetTestSuites() ) ;
			m_view.Update( doc, args ) ;
			Assert.AreEqual( "111", m_tree.Nodes[0].Nodes[0].Nodes[0].Text, "suiteA" ) ;
		}

		[Test]
		public void ChangeProjectTestDocs()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestDocCollection docs = new TestDocCollection() ;
			TestDoc docX = new TestDoc() ;
			docs.Add( docX ) ;
			TestDoc docY = new TestDoc() ;
			docs.Add( docY ) ;
			// Child nodes follow collection order, and each node's Tag is the document object
			// itself.
			m_view.ChangeProjectTestDocs( docs );
			Assert.AreSame( docX,  m_tree.Nodes[0].Nodes[0].Tag, "Docs updated" ) ;
			Assert.AreSame( docY,  m_tree.Nodes[0].Nodes[1].Tag, "Docs updated" ) ;
		}

		[Test]
		public void ChangeTestDocName()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestDocCollection docs = new TestDocCollection() ;
			TestDoc docX = new TestDoc() ;
			docs.Add( docX ) ;
			TestDoc docY = new TestDoc() ;
			docs.Add( docY ) ;
			TestDoc docZ = new TestDoc() ;
			docs.Add( docZ ) ;
			m_view.ChangeProjectTestDocs( docs );

			// Unnamed documents show "default", so all three nodes start with the same text.
			Assert.AreEqual( "default",  m_tree.Nodes[0].Nodes[0].Text, "no name" ) ;
			docY.Name = "hello" ;
			// ChangeTestDocName finds the node for docY by object, so only the middle node,
			// Nodes[1], changes to "hello".
			m_view.ChangeTestDocName( docY );
			Assert.AreEqual( "hello",  m_tree.Nodes[0].Nodes[1].Text, "name = hello" ) ;
		}

		[Test]
		public void ChangeTestDocSuites()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestSuite[] suites = new TestSuite[3];
			suites[0] = new TestSuite();
			suites[0].Name = "1";
			suites[1] = new TestSuite();
			suites[1].Name = "2";
			suites[2] = new TestSuite();
			suites[2].Name = "3";
			TestDocCollection docs = new TestDocCollection() ;
			TestDoc testdoc = new TestDoc() ;
			testdoc.Name = "testY" ;
			docs.Add( testdoc ) ;
			m_view.ChangeProjectTestDocs( docs );
			Assert.AreEqual( "testY",  m_tree.Nodes[0].Nodes[0].Text, "no name" ) ;
			Assert.AreEqual(  0,  m_tree.Nodes[0].Nodes[0].Nodes.Count, "0 suites" ) ;

			testdoc.TestSuites = suites ;
			// Calling ChangeProjectTestDocs again with the same collection keeps the one document
			// node and adds its three suites beneath it in array order.
			m_view.ChangeProjectTestDocs( docs );
			Assert.AreEqual( "testY",  m_tree.Nodes[0].Nodes[0].Text, "no name" ) ;
			Assert.AreEqual(  3,  m_tree.Nodes[0].Nodes[0].Nodes.Count, "3 suites" ) ;
			// now that update has been call the test doc name will be update
			// also the child nodes suites will be created
			Assert.AreEqual( "1",  m_tree.Nodes[0].Nodes[0].Nodes[0].Text, "3 suites" ) ;
			Assert.AreEqual( "2",  m_tree.Nodes[0].Nodes[0].Nodes[1].Text, "3 suites" ) ;
			Assert.AreEqual( "3",  m_tree.Nodes[0].Nodes[0].Nodes[2].Text, "3 suites" ) ;
		}

		[Test]
		public void DeleteSelectedNode()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestDoc testdoc = new TestDoc() ;
			testdoc.Name = "testZ" ;
			project.AddTestDoc( testdoc, "dir" ) ;
			TreeNode node = m_view.CreateTestDocNode( testdoc ) ;
			m_tree.SelectedNode = node ;
			Assert.AreSame( testdoc, m_view.GetTestDocSelected(), "TestDoc selected in view" ) ;
			Assert.AreEqual( "testZ", m_tree.Nodes[0].Nodes[0].Text, "name testZ" ) ;
			Assert.AreEqual( 1,  m_tree.Nodes[0].Nodes.Count, "one doc" ) ;
			Assert.AreEqual( 1, project.GetTestDocs().Count, "1 doc" ) ;
			// Deleting the selected document node removes testdoc from the project, taking its
			// count from 1 to 0.
			m_view.DeleteSelectedNode() ;
			Assert.AreEqual( 0, project.GetTestDocs().Count, "no docs" ) ;
		}

		[Test]
		public void CreateRootNode()
		{
			Project project = new Project();
			project.Name = "Test123" ;
			m_view.CreateRootNode( project ) ;
			Assert.AreEqual( "Test123", m_tree.Nodes[0].Text, "Test123" ) ;
			Assert.AreSame( project,  m_tree.Nodes[0].Tag, "Tag" ) ;
			// The test pins the root to image indices 0 and 1; the tests below expect 4 and 5 for
			// documents and 8 and 9 for suites.
			Assert.AreEqual( 0,  m_tree.Nodes[0].ImageIndex, "image 0" ) ;
			Assert.AreEqual( 1,  m_tree.Nodes[0].SelectedImageIndex, "image 1" ) ;
		}


		[Test]
		public void CreateTestDocNode()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestDoc testdoc = new TestDoc() ;
			testdoc.Name = "123" ;
			TreeNode node = m_view.CreateTestDocNode( testdoc ) ;
			Assert.AreEqual( "123", m_tree.Nodes[0].Nodes[0].Text, "Test123" ) ;
			Assert.AreSame( testdoc,  m_tree.Nodes[0].Nodes[0].Tag, "Tag" ) ;
			Assert.AreEqual( 4,  m_tree.Nodes[0].Nodes[0].ImageIndex, "image 4" ) ;
			Assert.AreEqual( 5,  m_tree.Nodes[0].Nodes[0].SelectedImageIndex, "image 5" ) ;
		}


		[Test]
		public void CreateTestSuiteNode()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestSuite[] suites = new TestSuite[1];
			suites[0] = new TestSuite();
			suites[0].Name = "999";
			TestDoc testdoc = new TestDoc() ;
			testdoc.TestSuites = suites ;
			TreeNode testnode = m_view.CreateTestDocNode( testdoc ) ;
			// CreateTestSuiteNode takes the parent node explicitly, so the suite lands under
			// testnode, at the third level of the tree.
			m_view.CreateTestSuiteNode( testnode, suites[0] ) ;
			Assert.AreEqual( "999", m_tree.Nodes[0].Nodes[0].Nodes[0].Text, "999" ) ;
			Assert.AreSame( suites[0], m_tree.Nodes[0].Nodes[0].Nodes[0].Tag, "Tag" ) ;
			Assert.AreEqual( 8,  m_tree.Nodes[0].Nodes[0].Nodes[0].ImageIndex, "image 8" ) ;
			Assert.AreEqual( 9,  m_tree.Nodes[0].Nodes[0].Nodes[0].SelectedImageIndex, "image 9" ) ;
		}


		[Test]
		public void UpdateTestDocNode()
		{
			TestDoc testdoc = new TestDoc() ;
			testdoc.Name = "1999" ;
			// The node is never added to the tree; UpdateTestDocNode works from node.Tag alone,
			// replacing "666" with the document's name "1999".
			TreeNode node = new TreeNode() ;
			node.Tag = testdoc ;
			node.Text = "666" ;
			m_view.UpdateTestDocNode( node ) ;
			Assert.AreEqual( "1999", node.Text, "1999" ) ;
		}

		[Test]
		public void UpdateTestSuiteNodes()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestSuite[] suites = new TestSuite[3];
			suites[0] = new TestSuite();
			suites[0].Name = "1";
			suites[1] = new TestSuite();
			suites[1].Name = "2";
			suites[2] = new TestSuite();
			suites[2].Name = "3";
			TestDoc testdoc = new TestDoc() ;
			testdoc.Name = "testY" ;
			testdoc.TestSuites = suites ;
			project.AddTestDoc( testdoc, "dir" ) ;
			TreeNode node = m_view.CreateTestDocNode( testdoc ) ;
			// Suite nodes are expected under the document node in array order: "1", "2", "3".
			m_view.UpdateTestSuiteNodes( node );
			// now that update has been call the test doc name will be update
			// also the child nodes suites created by ctor will be updated
			Assert.AreEqual( "1",  m_tree.Nodes[0].Nodes[0].Nodes[0].Text, "1" ) ;
			Assert.AreEqual( "2",  m_tree.Nodes[0].Nodes[0].Nodes[1].Text, "2" ) ;
			Assert.AreEqual( "3",  m_tree.Nodes[0].Nodes[0].Nodes[2].Text, "3" ) ;
		}


		[Test]
		public void UpdateTestSuiteNode()
		{
			Project project = new Project();
			m_view.CreateRootNode( project ) ;
			TestSuite[] suites = new TestSuite[1];
			suites[0] = new TestSuite();
			suites[0].Name = "1";
			TestDoc testdoc = new TestDoc() ;
			testdoc.Name = "testY" ;
			testdoc.TestSuites = suites ;
			project.AddTestDoc( testdoc, "dir" ) ;
			TreeNode node = m_view.CreateTestDocNode( testdoc ) ;
			m_view.UpdateTestSuiteNodes( node );
			Assert.AreEqual( "1",  m_tree.Nodes[0].Nodes[0].Nodes[0].Text, "1" ) ;
			suites[0].Name = "000" ;
			// Only the single suite node is passed; its text is refreshed from its Tag's new name,
			// going from "1" to "000".
			m_view.UpdateTestSuiteNode( m_tree.Nodes[0].Nodes[0].Nodes[0] );
			// now that update has been call the suite name will be update
			Assert.AreEqual( "000",  m_tree.Nodes[0].Nodes[0].Nodes[0].Text, "000" ) ;
		}

		[Test]
		public void ProcessNodeForTagItem()
		{
			Project project = new Project() ;
			TreeNode root = m_view.CreateRootNode( project ) ;
			TestDoc testdoc1 = new TestDoc() ;
			testdoc1.Name = "1" ;
			TestDoc testdoc2 = new TestDoc() ;
			testdoc2.Name = "2" ;
			TestDoc testdoc3 = new TestDoc() ;
			testdoc3.Name = "3" ;
			project.AddTestDoc( testdoc1, "dir" ) ;
			project.AddTestDoc( testdoc2, "dir" ) ;
			project.AddTestDoc( testdoc3, "dir" ) ;

			TreeNode node1 = m_view.CreateTestDocNode( testdoc1 ) ;
			TreeNode node2 = m_view.CreateTestDocNode( testdoc2 ) ;
			TreeNode node3 = m_view.CreateTestDocNode( testdoc3 ) ;

			// Success is signalled by an exception. The fixture's UpdateTestDocNode throws "Doc-2"
			// only for the node whose text is "2", so that message proves ProcessNodeForTagItem
			// found testdoc2's node and called the delegate on it. If the call returns without
			// doing so, the next line throws a different message and the assertion fails.
			try
			{
				LeftView.ProcessNodeForTagItem( testdoc2, root,
					new LeftView.NodeUpdate( this.UpdateTestDocNode ) ) ;
				throw new Exception( "this should not be thrown" ) ;
			}
			catch( Exception e)
			{
				Assert.AreEqual( "Doc-2", e.Message, "processed" ) ;
			}    
		}

		/// <summary>
		/// Callback for ProcessNodeForTagItem, not a test itself, since it has no [Test] attribute;
		/// it does nothing for nodes other than "2".
		/// </summary>
		public void UpdateTestDocNode( TreeNode node )
		{
			if ( node.Text == "2" )
				throw new Exception( "Doc-2" ) ;
		}

		[Test]
		public void RemoveChildNodesNotFound()
		{
			Project project = new Project() ;
			TreeNode root = m_view.CreateRootNode( project ) ;
			TestDoc testdoc1 = new TestDoc() ;
			testdoc1.Name = "1" ;
			TestDoc testdoc2 = new TestDoc() ;
			testdoc2.Name = "2" ;
			TestDoc testdoc3 = new TestDoc() ;
			testdoc3.Name = "3" ;
			project.AddTestDoc( testdoc1, "dir" ) ;
			project.AddTestDoc( testdoc2, "dir" ) ;
			project.AddTestDoc( testdoc3, "dir" ) ;

			TreeNode node1 = m_view.CreateTestDocNode( testdoc1 ) ;
			TreeNode node2 = m_view.CreateTestDocNode( testdoc2 ) ;
			TreeNode node3 = m_view.CreateTestDocNode( testdoc3 ) ;

			Assert.AreEqual( 3, m_tree.Nodes[0].Nodes.Count, "2" ) ;
			// With all three documents still in the project, no node is removed.
			LeftView.RemoveChildNodesNotFound( root,
				project.GetTestDocs() );
			Assert.AreEqual( 3, m_tree.Nodes[0].Nodes.Count, "2" ) ;
			// Deleting from the project leaves the tree at three nodes until
			// RemoveChildNodesNotFound runs again, which then drops only the node for testdoc2.
			project.DeleteTestDoc( testdoc2 ) ;
			Assert.AreEqual( 3, m_tree.Nodes[0].Nodes.Count, "2" ) ;
			LeftView.RemoveChildNodesNotFound( root,
				project.GetTestDocs() ) ;
			Assert.AreEqual( 2, m_tree.Nodes[0].Nodes.Count, "2" ) ;
		}

		[Test]
		public void GetChildNode()
		{
			Project project = new Project() ;
			TreeNode rootparent = m_view.CreateRootNode( project ) ;
			// All three documents are unnamed and share the text "default", so getting nodeB back
			// shows that GetChildNode matches on the Tag object, not on text.
			TestDoc docA = new TestDoc() ;
			TreeNode nodeA = m_view.CreateTestDocNode( docA ) ;
			TestDoc docB = new TestDoc() ;
			TreeNode nodeB = m_view.CreateTestDocNode( docB ) ;
			TestDoc docC = new TestDoc() ;
			TreeNode nodeC = m_view.CreateTestDocNode( docC ) ;
			// find B
			Assert.AreSame( nodeB, LeftView.GetChildNode( rootparent, docB ), "find B" ) ;
		}

		[Test]
		public void ExpandCollapseNode()
		{
			TreeNode node = new TreeNode() ;
			node.SelectedImageIndex = 1 ;
			node.ImageIndex = 2 ;
			// Mono collapses only a node that has children
			node.Nodes.Add( new TreeNode() ) ;
			node.Expand() ;
			// ExpandCollapseNode shifts both indices by 2 according to the node's state: when
			// expanded, 1 and 2 become 3 and 4; after Collapse, they return to 1 and 2.
			m_view.ExpandCollapseNode( node ) ;
			// check to see if index got increased
			Assert.AreEqual( 3, node.SelectedImageIndex, "selected expand" ) ;
			Assert.AreEqual( 4, node.ImageIndex, "unselected expand" ) ;
			node.Collapse() ;
			m_view.ExpandCollapseNode( node ) ;
			// check to see if index got decreased
			Assert.AreEqual( 1, node.SelectedImageIndex, "selected collapse" ) ;
			Assert.AreEqual( 2, node.ImageIndex, "unselected collapse" ) ;
		}
	}


}
