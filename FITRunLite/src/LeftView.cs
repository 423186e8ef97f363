/*
 * Keeps a Windows Forms tree in step with the open document: one root node for the project, a
 * child for each test doc and a grandchild for each test suite, with each node's Tag holding its
 * model object. Update compares a notification's changed object with the project, its name, its
 * test-doc collection and each doc's name and suites to decide what to rebuild. A rebuild removes
 * nodes whose Tag has left the collection, refreshes the nodes still present and appends nodes for
 * new items.
 */
using System;
using System.Windows.Forms;

namespace FITRunLite
{
	public class LeftView
	{
		/// <summary>
		/// Callback applied to an existing node whose Tag matches an item, used to refresh that
		/// node in place.
		/// </summary>
		public delegate void NodeUpdate(TreeNode node);

		TreeView m_treeView = null;
		public LeftView(TreeView treeview)
		{
			if(treeview==null)
				throw new ArgumentNullException("LeftView.LeftView(): treeview");

			m_treeView = treeview;
			m_treeView.Nodes.Clear();
		}

		public Project GetProject()
		{
			// The project is kept on the first root node, where CreateRootNode places it; an empty
			// tree or a non-Project Tag gives null.
			return (m_treeView.Nodes.Count>0)?m_treeView.Nodes[0].Tag as Project:null;
		}

		public TreeNode GetProjectNode()
		{
			return (m_treeView.Nodes.Count>0)?m_treeView.Nodes[0]:null;
		}

		public Project GetProjectSelected()
		{
			return (m_treeView.SelectedNode==null)?null:m_treeView.SelectedNode.Tag as Project;
		}

		public TestDoc GetTestDocSelected()
		{
			return (m_treeView.SelectedNode==null)?null:m_treeView.SelectedNode.Tag as TestDoc;
		}

		public TreeNode GetSelectedNode()
		{
			return m_treeView.SelectedNode;
		}

		public void Update(Document doc, DocChangeEventArgs e)
		{
			if(e!=null && doc!=null && doc.Project!=null)
			{	// Notification
				// Each test uses Equals, so names match by value and collections by reference, and
				// several branches may fire for one notification.
				if(e.changed.Equals(doc))
					NewDocument(doc);

				if(e.changed.Equals(doc.Project))
					NewProject(doc.Project);

				// Only the root's text changes; its children are left as they are.
				if(e.changed.Equals(doc.Project.Name))
					GetProjectNode().Text = doc.Project.Name;

				if(e.changed.Equals(doc.Project.GetTestDocs()))
					ChangeProjectTestDocs(doc.Project.GetTestDocs());

				foreach(TestDoc testDoc in doc.Project.GetTestDocs())
				{
					if(e.changed.Equals(testDoc.Name))
						ChangeTestDocName(testDoc);

					if(e.changed.Equals(testDoc.GetTestSuites()))
						ChangeTestDocSuites(testDoc);
				}
			}
		}

		private void NewDocument(Document doc)
		{
			// A new document replaces the whole tree: recreating the root clears every node, and
			// then all test docs are added under it.
			CreateRootNode(doc.Project);
			ChangeProjectTestDocs(doc.Project.GetTestDocs());
		}

		private void NewProject(Project project)
		{
			if(GetProjectNode()==null)
				throw new InvalidOperationException("LeftView.NewProject(): GetProjectNode() is null");

			GetProjectNode().Text = project.Name;
			GetProjectNode().Tag = project;
		}

		public void ChangeProjectTestDocs(TestDocCollection TestDocs)
		{
			// Stale nodes are removed first so the lookups below see only nodes still backed by a
			// test doc. Matched docs are refreshed through UpdateTestDocNode and unmatched ones
			// are appended, so new docs land at the end whatever their position in the collection.
			RemoveChildNodesNotFound(GetProjectNode(), TestDocs);

			foreach(TestDoc testdoc in TestDocs)
			{
				if(!ProcessNodeForTagItem(testdoc, GetProjectNode(), new NodeUpdate(UpdateTestDocNode)))
					CreateTestDocNode(testdoc);
			}
		}

		public void ChangeTestDocName(TestDoc workbook)
		{
			TreeNode node = null;
			if((node = GetChildNode(GetProjectNode(), workbook))!=null)
				node.Text = workbook.Name;
		}

		public void ChangeTestDocSuites(TestDoc workbook)
		{
			TreeNode workbookNode = GetChildNode(GetProjectNode(), workbook);
			if(workbookNode!=null)
				UpdateTestDocNode(workbookNode);
		}

		public void EditSelectedNode()
		{
			// Both checks run, but a node holds one Tag, so at most one dialog opens; a selected
			// suite opens none.
			Project project = null;
			if((project = GetProjectSelected())!=null)
				EditProjectNode(project);

			TestDoc workbook = null;
			if((workbook = GetTestDocSelected())!=null)
				EditTestDocNode(workbook);
		}

		public void DeleteSelectedNode()
		{
			if(GetProjectNode()==null)
				throw new InvalidOperationException("LeftView.DeleteSelectedNode(): GetProjectNode() is null");

			TestDoc testdoc = null;
			// Only a selected test doc is deleted, through the project; its node stays until
			// Update is called with the project's test-doc collection as the changed object.
			if((testdoc=GetTestDocSelected())!=null)
				GetProject().DeleteTestDoc(testdoc);
		}

		public void EditProjectNode(Project project)
		{
			DlgProject projectDlg = new DlgProject(project);
			// Changes are copied into the project only when the dialog closes with OK; cancelling
			// leaves the project untouched.
			if(projectDlg.ShowDialog()==DialogResult.OK)
				projectDlg.UpdateProject();
		}

		public void EditTestDocNode(TestDoc workbook)
		{
			DlgTestDoc testDocDlg = new DlgTestDoc(workbook);
			if(testDocDlg.ShowDialog()==DialogResult.OK)
				testDocDlg.UpdateTestDoc();
		}

		public TreeNode CreateRootNode(Project project)
		{
			if(project==null)
				throw new ArgumentNullException("LeftView.CreateRootNode(): project");

			// Clearing first keeps the project as the only root, which GetProject and
			// GetProjectNode rely on.
			m_treeView.Nodes.Clear();
			m_treeView.Nodes.Add(project.Name);
			m_treeView.Nodes[0].Tag = project;
			// Normal and selected images sit side by side, and ExpandCollapseNode shifts both by
			// two, so this project node's alternates are 2 and 3.
			m_treeView.Nodes[0].ImageIndex = 0;
			m_treeView.Nodes[0].SelectedImageIndex = 1;
			m_treeView.SelectedNode = m_treeView.Nodes[0];
			return m_treeView.Nodes[0];
		}

		public TreeNode CreateTestDocNode(TestDoc testdoc)
		{
			if(testdoc==null)
				throw new ArgumentNullException("LeftView.CreateTestDocNode(): testdoc");

			if(m_treeView.Nodes.Count==0)
				throw new InvalidOperationException("LeftView.CreateTestDocNode(): Node count is zero");

			TreeNode workbookNode = m_treeView.Nodes[0].Nodes.Add(testdoc.Name);
			workbookNode.Tag = testdoc;
			workbookNode.ImageIndex = 4;
			workbookNode.SelectedImageIndex = 5;
			UpdateTestSuiteNodes(workbookNode);
			return workbookNode;
		}

		public TreeNode CreateTestSuiteNode(TreeNode parent, TestSuite suite)
		{
			if(parent==null)
				throw new ArgumentNullException("LeftView.CreateTestSuiteNode(): parent");

			if(suite==null)
				throw new ArgumentNullException("LeftView.CreateTestSuiteNode(): suite");

			TreeNode pageNode = parent.Nodes.Add(suite.Name);
			pageNode.Tag = suite;
			pageNode.ImageIndex = 8;
			pageNode.SelectedImageIndex = 9;
			return pageNode;
		}

		public void UpdateTestDocNode(TreeNode node)
		{
			if(node==null)
				throw new ArgumentNullException("LeftView.UpdateTestDocNode(): node");

			TestDoc workbook = node.Tag as TestDoc;
			if(workbook==null)
				throw new InvalidOperationException("LeftView.UpdateTestDocNode(): Node.Tag is not TestDoc");

			node.Text = workbook.Name;
			UpdateTestSuiteNodes(node);
		}

		public void UpdateTestSuiteNodes(TreeNode workBookNode)
		{
			if(workBookNode==null)
				throw new ArgumentNullException("LeftView.UpdateTestSuiteNodes(): workBookNode");

			TestDoc testdoc = workBookNode.Tag as TestDoc;
			if(testdoc==null)
				throw new InvalidOperationException("LeftView.UpdateTestSuiteNodes(): Node.Tag is not TestDoc");

			RemoveChildNodesNotFound(workBookNode, testdoc.GetTestSuites());

			foreach(TestSuite suite in testdoc.TestSuites)
			{
				if(!ProcessNodeForTagItem(suite, workBookNode, new NodeUpdate(UpdateTestSuiteNode)))
					CreateTestSuiteNode(workBookNode, suite);
			}
		}

		public void UpdateTestSuiteNode(TreeNode node)
		{
			if(node==null)
				throw new ArgumentNullException("LeftView.UpdateTestSuiteNode(): workBookNode");

			TestSuite suite = node.Tag as TestSuite;
			if(suite==null)
				throw new InvalidOperationException("LeftView.UpdateTestSuiteNode(): Node.Tag is not TestSuite");

			node.Text = suite.Name;
		}

		public static bool ProcessNodeForTagItem(Object TagItem, TreeNode parent, NodeUpdate handler)
		{
			if(TagItem==null)
				throw new ArgumentNullException("LeftView.ProcessNodeForTagItem(): TagItem");

			if(parent==null)
				throw new ArgumentNullException("LeftView.ProcessNodeForTagItem(): parent");

			if(handler==null)
				throw new ArgumentNullException("LeftView.ProcessNodeForTagItem(): handler");

			bool retval = false;
			for(int i=0; i<parent.Nodes.Count; i++)
			{
				// Calling TagItem.Equals on the Tag, rather than the reverse, keeps a null Tag
				// from throwing; only the first match is handled.
				if(TagItem.Equals(parent.Nodes[i].Tag))
				{
					handler(parent.Nodes[i]);
					retval = true;
					break;
				}
			}

			return retval;
		}

		public static void RemoveChildNodesNotFound(TreeNode parent, ListCollection collection)
		{
			if(parent==null)
				throw new ArgumentNullException("LeftView.RemoveChildNodesNotFound(): parent");

			if(collection==null)
				throw new ArgumentNullException("LeftView.RemoveChildNodesNotFound(): collection");

			// i advances only when the node stays. After a removal the later nodes shift down and
			// the scan restarts from zero, so the loop ends with only the nodes whose Tag the
			// collection contains.
			for(int i=0; i<parent.Nodes.Count; )
			{
				if(!collection.Contains(parent.Nodes[i].Tag))
				{
					parent.Nodes[i].Remove();
					i = 0;
				}
				else
					i++;
			}
		}

		public static TreeNode GetChildNode(TreeNode parent, Object item)
		{
			if(parent==null)
				throw new ArgumentNullException("LeftView.GetChildNode(): parent");

			TreeNode retval = null;
			for(int i=0; i<parent.Nodes.Count; i++)
			{
				// Returns the first child whose Tag equals item, or null when none does or when
				// parent has no children.
				if(parent.Nodes[i].Tag!=null && parent.Nodes[i].Tag.Equals(item))
				{
					retval = parent.Nodes[i];
					break;
				}
			}

			return retval;
		}

		public void ExpandCollapseNode(TreeNode node)
		{
			if(node.IsExpanded)
			{
				// Shifts both image indexes by two, up when the node reports itself expanded and
				// down otherwise, so each kind of node needs its alternate pair two slots higher
				// in the image list.
				node.ImageIndex+=2;
				node.SelectedImageIndex+=2;
			}
			else
			{
				node.ImageIndex-=2;
				node.SelectedImageIndex-=2;
			}
		}
	}
}
