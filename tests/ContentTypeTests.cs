using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;
using ZenvaNex.InfoPathFormsLib;

namespace Tests
{
    public class ContentTypeTests : Workspace
    {
        private readonly FormsContentTypeManager manager = new FormsContentTypeManager { SiteURL = SiteUrl };

        private static List<FormContentType> Group(string groupName)
        {
            return (List<FormContentType>)new FormsContentTypeManager { SiteURL = SiteUrl }.GetFormContentTypesList()[groupName];
        }

        [Fact]
        public void ContentTypesAreListedByGroupWithTheirWorkflows()
        {
            Hashtable groups = manager.GetFormContentTypesList();

            FormContentType form = Assert.Single((List<FormContentType>)groups["Documents"]);
            Assert.Equal(new[] { "Review(Approval)" }, form.WorkflowNames);
            Assert.Equal("0x010101", form.ContentTypeID);
            List<FormContentType> infoPath = (List<FormContentType>)manager.GetFormContentTypesList()["InfoPath"];
            Assert.Equal(new[] { "Audit", "Expense" }, infoPath.Select(ct => ct.Name));
            Assert.Null(infoPath[0].WorkflowNames);
        }

        [Fact]
        public void AddingAnAssociationReplacesTheOneOfTheSameName()
        {
            manager.AddWorkflowAssociation(Group("Documents").Concat(Group("InfoPath")).ToList(), "Feedback", "Tasks", "History", "Review");

            Assert.Equal(new[] { "Review(Feedback)" }, Group("Documents")[0].WorkflowNames);
            Assert.All(Group("InfoPath"), ct => Assert.Equal(new[] { "Review(Feedback)" }, ct.WorkflowNames));
        }

        [Fact]
        public void RemovingAnAssociationTakesItFromEachContentType()
        {
            manager.AddWorkflowAssociation(Group("InfoPath"), "Approval", "Tasks", "History", "Review");

            manager.RemoveWorkflowAssociation(Group("Documents").Concat(Group("InfoPath")).ToList(), "Review");

            Assert.All(Group("Documents").Concat(Group("InfoPath")), ct => Assert.Equal(0, ct.WorkflowAssociationsCount));
        }

        [Fact]
        public void QuickTestConsoleWritesEachGroupWithItsContentTypes()
        {
            string output = RunMain(Assembly.Load("QuickTestConsole"), SiteUrl);

            string nl = Environment.NewLine;
            Assert.Contains("Documents" + nl + "    Form: Review(Approval)" + nl, output);
            Assert.Contains("InfoPath" + nl + "    Audit" + nl + "    Expense" + nl, output);
        }
    }
}
