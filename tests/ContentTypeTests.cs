/*
 * Tests FormsContentTypeManager and the older BrileVel manager against the farm file that
 * Workspace writes. In that file, the content type Form in group Documents has the association
 * Review on template Approval, and Audit and Expense in group InfoPath have none. Changes are
 * checked by listing the groups again after each call.
 */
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

        /// <summary>
        /// A new manager is built on every call, so the group is listed from the site as it stands
        /// after whatever the test changed, not from a list read earlier.
        /// </summary>
        private static List<FormContentType> Group(string groupName)
        {
            return (List<FormContentType>)new FormsContentTypeManager { SiteURL = SiteUrl }.GetFormContentTypesList()[groupName];
        }

        [Fact]
        public void ContentTypesAreListedByGroupWithTheirWorkflows()
        {
            Hashtable groups = manager.GetFormContentTypesList();

            // Documents holds exactly one content type, Form, and its workflow name joins the
            // association name and the template name as "Review(Approval)".
            FormContentType form = Assert.Single((List<FormContentType>)groups["Documents"]);
            Assert.Equal(new[] { "Review(Approval)" }, form.WorkflowNames);
            Assert.Equal("0x010101", form.ContentTypeID);
            List<FormContentType> infoPath = (List<FormContentType>)manager.GetFormContentTypesList()["InfoPath"];
            // The InfoPath types come in farm file order, and a type with no associations gives
            // null WorkflowNames, not an empty array.
            Assert.Equal(new[] { "Audit", "Expense" }, infoPath.Select(ct => ct.Name));
            Assert.Null(infoPath[0].WorkflowNames);
        }

        [Fact]
        public void AddingAnAssociationReplacesTheOneOfTheSameName()
        {
            // No template is named Missing, so the call throws, and the message begins with the
            // content type's name, "Form - ". The next line shows the existing association is left
            // as it was.
            Assert.StartsWith("Form - ", Assert.Throws<Exception>(() => manager.AddWorkflowAssociation(Group("Documents"), "Missing", "Tasks", "History", "Review")).Message);
            Assert.Equal(new[] { "Review(Approval)" }, Group("Documents")[0].WorkflowNames);

            // Review on template Feedback goes to all three types. On Form it takes the place of
            // Review(Approval) instead of sitting beside it, so each type ends with the single
            // name "Review(Feedback)".
            manager.AddWorkflowAssociation(Group("Documents").Concat(Group("InfoPath")).ToList(), "Feedback", "Tasks", "History", "Review");

            Assert.Equal(new[] { "Review(Feedback)" }, Group("Documents")[0].WorkflowNames);
            Assert.All(Group("InfoPath"), ct => Assert.Equal(new[] { "Review(Feedback)" }, ct.WorkflowNames));
        }

        [Fact]
        public void RemovingAnAssociationTakesItFromEachContentType()
        {
            // Audit and Expense first get a Review association, so all three types hold one before
            // a single remove by name clears them.
            manager.AddWorkflowAssociation(Group("InfoPath"), "Approval", "Tasks", "History", "Review");

            manager.RemoveWorkflowAssociation(Group("Documents").Concat(Group("InfoPath")).ToList(), "Review");

            Assert.All(Group("Documents").Concat(Group("InfoPath")), ct => Assert.Equal(0, ct.WorkflowAssociationsCount));
        }

        [Fact]
        public void QuickTestConsoleWritesEachGroupWithItsContentTypes()
        {
            // The program is run twice: once with the URL as an argument and empty input, and once
            // with no argument and the URL typed on input. The second run also writes the prompt
            // "Site URL: " ahead of the same listing.
            string output = RunMain(Assembly.Load("QuickTestConsole"), "", SiteUrl);
            string asked = RunMain(Assembly.Load("QuickTestConsole"), SiteUrl + Environment.NewLine);

            string nl = Environment.NewLine;
            // Each group name is followed by its types indented four spaces, with ": " and the
            // workflow names only where a type has some.
            Assert.Contains("Documents" + nl + "    Form: Review(Approval)" + nl, output);
            Assert.Contains("InfoPath" + nl + "    Audit" + nl + "    Expense" + nl, output);
            Assert.Equal("Site URL: " + output, asked);
        }

        [Fact]
        public void TheOlderManagerReportsWhatItCouldNotChange()
        {
            BrileVel.InfoPathFormsLib.FormsContentTypeManager older = new BrileVel.InfoPathFormsLib.FormsContentTypeManager { SiteURL = SiteUrl };
            FormContentType gone = new FormContentType { Name = "Gone" };
            // Gone is not on the site and comes first, and Audit comes after it.
            List<FormContentType> goneAndAudit = new List<FormContentType> { gone, Group("InfoPath")[0] };

            Assert.Null(older.GetContentTypeByName("Gone"));
            // The exception names Gone, yet the next line shows Audit still gained the
            // association, so a failing entry does not stop the ones after it.
            Assert.StartsWith("Gone - ", Assert.Throws<Exception>(() => older.AddWorkflowAssociation(goneAndAudit, "Approval", "Tasks", "History", "Review")).Message);
            Assert.Equal(new[] { "Review(Approval)" }, Group("InfoPath")[0].WorkflowNames);
            Assert.Throws<Exception>(() => older.RemoveWorkflowAssociation(goneAndAudit, "Review"));
            // Remove behaves the same way: it throws for Gone but still clears Audit.
            Assert.Null(Group("InfoPath")[0].WorkflowNames);
            Assert.Throws<Exception>(() => older.AddWorkflowAssociation(Group("Documents")[0], "Missing", "Tasks", "History", "Review"));
            Assert.Equal(new[] { "Review(Approval)" }, Group("Documents")[0].WorkflowNames);
            Assert.Throws<Exception>(() => older.RemoveWorkflowAssociation(gone, "Review"));
        }
    }
}
