/*
 * Opens both new item panels by their module names and checks what they show and raise: which tabs
 * remain when LanguageService's neighbour LicenseServer refuses every feature, which page each
 * panel selects, the events and answers of their supported actions, and count tooltips that are
 * rebuilt on a language change. Each test hosts a panel in a form as Program.Main does, and
 * disposing the form disposes the panel and its modules, which the ModuleInfo counts then show.
 * The tests share static state (the ModuleInfoCollection singleton and its counts, DefaultModule's
 * event and LanguageService's current strings), so the assembly turns off parallel runs and each
 * test undoes its subscriptions and language switch in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;
using PELDEBEX.Client.Framework;
using TabPage = PELDEBEX.Client.Framework.Main.NewItemPanel.TabPage;
using PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Client.Tests
{
    public class NewItemPanelTests
    {
        private const string Panel = "Main.NewItemPanel.Modules.ctrlNewItemPanel";
        /// <summary>
        /// The two names differ only in the case of one letter. ModuleInfoCollection's dictionary
        /// uses the default case-sensitive comparer, so they reach two distinct modules.
        /// </summary>
        private const string OtherPanel = "Main.NewItemPanel.Modules.CtrlNewItemPanel";

        /// <summary>
        /// Opens a panel the way the program does: by its module name, hosted in a shown form.
        /// </summary>
        private static BaseUserControl Open(string name, Form form)
        {
            // CreateModule raises the panel module's NumItems, which falls again when the form's
            // disposal disposes the panel.
            BaseUserControl panel = (BaseUserControl)ModuleInfoCollection.InstanceOf()[name].CreateModule(form, true);
            panel.ShowUI(false, form);
            // Showing the form, as Application.Run does in Program.Main, lets the docked panel and
            // its selected page become visible.
            form.Show();
            return panel;
        }

        private static XtraTabControl Tabs(BaseUserControl panel)
        {
            // Relies on the tab control being the panel's first child control; otherwise the cast
            // throws.
            return (XtraTabControl)panel.Controls[0];
        }

        private static XtraTabPage Page(BaseUserControl panel, string name)
        {
            // Finds pages by Name; Single throws if no page or more than one page carries it.
            return Tabs(panel).TabPages.Single(page => page.Name == name);
        }

        [Fact]
        public void OpenShowsTheUnlicensedTabsAndAReopenedPanelBuildsItsModuleAnew()
        {
            // Runs twice so that the second pass proves a new panel builds a new Task module
            // instead of reusing the disposed one. The count is 1 while each form is open and 0
            // after using disposes it.
            for (int time = 0; time < 2; time++)
            {
                using (Form form = new Form())
                {
                    BaseUserControl panel = Open(Panel, form);
                    // With every feature refused, this panel has exactly these tabs in this order,
                    // and it opens on Task with that page's module already built inside.
                    Assert.Equal(new[] { "Task", "Opportunity", "Sales" }, Tabs(panel).TabPages.Select(page => page.Name));
                    Assert.Equal("Task", Tabs(panel).SelectedTabPage.Name);
                    Assert.IsAssignableFrom<IModule>(Page(panel, "Task").Controls[0]);
                    Assert.Equal(1, ModuleInfoCollection.InstanceOf()["Task.Module.LogPanel"].NumItems);
                }
                Assert.Equal(0, ModuleInfoCollection.InstanceOf()["Task.Module.LogPanel"].NumItems);
            }
            using (Form form = new Form())
            {
                BaseUserControl panel = Open(OtherPanel, form);
                // The second panel keeps four tabs and selects none on opening, and its
                // current-page action answers null while nothing is selected.
                Assert.Equal(new[] { "Task", "Opportunity", "SavedSearch", "SMS" }, Tabs(panel).TabPages.Select(page => page.Name));
                Assert.Null(Tabs(panel).SelectedTabPage);
                Assert.Null(panel.ExecuteSupportedAction("WhatsGetSelectedTapPage", this, null));
            }
        }

        [Theory]
        [InlineData(Panel, "Main.NewItemPanel.EventKeys.TabPageSelected", "Main.NewItemPanel.SupportedKeys.GetCurrentPanel", "Opportunity", "Opportunity.Module.LogPanel")]
        [InlineData(OtherPanel, "NewItemPanelTabSelected", "WhatsGetSelectedTapPage", "SMS", "Main.SMSPanel.Modules.CtrlSMSPanel")]
        public void SelectingATabRaisesTheEventAndCreatesItsModuleOnce(string panelName, string eventKey, string currentKey, string pageName, string moduleName)
        {
            // TabPage here is the panel's enum, through the alias, not
            // System.Windows.Forms.TabPage, so the parse maps "Opportunity" or "SMS" onto it.
            TabPage expected = (TabPage)Enum.Parse(typeof(TabPage), pageName);
            List<string> raised = new List<string>();
            List<ItemType> broadcast = new List<ItemType>();
            // Listens on the static DefaultModule, which outlives the test, so the finally block
            // has to remove the listener or later tests would keep adding to this list.
            Action<string, object, EventArgs> listener = (key, sender, e) => broadcast.Add(((NewItemPanelTabPageChangedEventArgs)e).ItemType);
            ModuleInfoCollection.DefaultModule.SupportedEventRaised += listener;
            try
            {
                using (Form form = new Form())
                {
                    BaseUserControl panel = Open(panelName, form);
                    // Subscribed after Open, so a selection the panel makes while opening is not
                    // recorded.
                    panel.SupportedEventRaised += (key, sender, e) => raised.Add(key + ":" + ((TabPageSelectedArgs)e).TabPage);
                    XtraTabPage page = Page(panel, pageName);

                    // Setting SelectedTabPage raises SelectedPageChanged. The panel answers with
                    // its own event under its key, and the page's module then sits at Controls[0].
                    Tabs(panel).SelectedTabPage = page;
                    Control module = page.Controls[0];
                    Assert.Equal(new[] { eventKey + ":" + expected }, raised);
                    Assert.Equal(expected, ((TabPageSelectedArgs)panel.ExecuteSupportedAction(currentKey, this, null)).TabPage);

                    // Leaving for Task and coming back has to reuse the module: the page still has
                    // a single child, the same object, and the count stays 1, while raised grows
                    // to three entries (page, Task, page).
                    Tabs(panel).SelectedTabPage = Page(panel, "Task");
                    Tabs(panel).SelectedTabPage = page;
                    Assert.Same(module, page.Controls.Cast<Control>().Single());
                    Assert.Equal(1, ModuleInfoCollection.InstanceOf()[moduleName].NumItems);
                    Assert.Equal(3, raised.Count);
                }
            }
            finally
            {
                ModuleInfoCollection.DefaultModule.SupportedEventRaised -= listener;
            }
            // Only the other version tells the rest of the client through the default module.
            Assert.Equal(panelName == OtherPanel ? "SMS,Task,SMS" : "", string.Join(",", broadcast));
        }

        [Theory]
        [InlineData(Panel, "Main.NewItemPanel.SupportedKeys.ShowTabPage")]
        [InlineData(OtherPanel, "WhatsNewItemPanelShowTabPage")]
        public void ShowTabPageHidesTheHeadersOnOnePageAndShowsThemAgain(string panelName, string key)
        {
            using (Form form = new Form())
            {
                BaseUserControl panel = Open(panelName, form);
                // IfShowAll false hides every header and selects the page of Type alone, building
                // that page's module.
                panel.ExecuteSupportedAction(key, this, new ShowTabPageArgs { IfShowAll = false, Type = ItemType.Opportunity });
                Assert.Equal(DefaultBoolean.False, Tabs(panel).ShowTabHeader);
                Assert.Equal("Opportunity", Tabs(panel).SelectedTabPage.Name);
                Assert.IsAssignableFrom<IModule>(Page(panel, "Opportunity").Controls[0]);

                // IfShowAll true only brings the headers back; the Task in Type is ignored and
                // Opportunity stays selected.
                panel.ExecuteSupportedAction(key, this, new ShowTabPageArgs { IfShowAll = true, Type = ItemType.Task });
                Assert.Equal(DefaultBoolean.True, Tabs(panel).ShowTabHeader);
                Assert.Equal("Opportunity", Tabs(panel).SelectedTabPage.Name);
            }
        }

        [Theory]
        [InlineData(Panel, "Main.NewItemPanel.SupportedKeys.ShowTabPage", "Main.NewItemPanel.SupportedKeys.GetCurrentPanel", ItemType.SMS, ItemType.ScanFile)]
        [InlineData(OtherPanel, "WhatsNewItemPanelShowTabPage", "WhatsGetSelectedTapPage", ItemType.Fax, ItemType.Scan)]
        public void ShowTabPageOfATypeOutsideTheChainKeepsTheSelectionAndOfAnUnlicensedTypeSelectsNone(string panelName, string key, string currentKey, ItemType outside, ItemType unlicensed)
        {
            using (Form form = new Form())
            {
                BaseUserControl panel = Open(panelName, form);
                // Selects Task first so that both panels start from a known page; the second panel
                // would otherwise have none selected.
                Tabs(panel).SelectedTabPage = Page(panel, "Task");
                // Neither panel has a tab for this type, and the request leaves the selection
                // unchanged.
                panel.ExecuteSupportedAction(key, this, new ShowTabPageArgs { Type = outside });
                Assert.Equal("Task", Tabs(panel).SelectedTabPage.Name);
                // For a type whose tab the refusing licence removed, the selection is cleared to
                // null instead, and the current-page action then answers null.
                panel.ExecuteSupportedAction(key, this, new ShowTabPageArgs { Type = unlicensed });
                Assert.Null(Tabs(panel).SelectedTabPage);
                Assert.Null(panel.ExecuteSupportedAction(currentKey, this, null));
            }
        }

        [Fact]
        public void SetItemCountSetsTheTooltipsAndALanguageChangeReplaysTheLastCounts()
        {
            using (Form form = new Form())
            {
                BaseUserControl panel = Open(Panel, form);
                BaseUserControl other = Open(OtherPanel, new Form());
                try
                {
                    // A later count for the same type replaces the earlier one: IncomingKnown 1 is
                    // superseded by 3 known and 2 unknown, shown as "Tasks [3/2]".
                    panel.ExecuteSupportedAction("Main.NewItemPanel.SupportedKeys.SetItemCount", this, new SetItemCountArgs { ItemType = ItemType.Task, IncomingKnown = 1 });
                    panel.ExecuteSupportedAction("Main.NewItemPanel.SupportedKeys.SetItemCount", this, new SetItemCountArgs { ItemType = ItemType.Task, IncomingKnown = 3, IncomingUnknown = 2 });
                    // With every count zero the tooltip is the bare plural, "Sales", with no
                    // brackets.
                    panel.ExecuteSupportedAction("Main.NewItemPanel.SupportedKeys.SetItemCount", this, new SetItemCountArgs { ItemType = ItemType.Sales });
                    // The second panel takes a different key and shows Count alone, as "Tasks
                    // [4]". Its SMS tooltip stays the bare plural even though IncomingKnown is 7.
                    other.ExecuteSupportedAction("WhatsItemCountChange", this, new SetItemCountArgs { ItemType = ItemType.Task, Count = 4 });
                    other.ExecuteSupportedAction("WhatsItemCountChange", this, new SetItemCountArgs { ItemType = ItemType.SMS, IncomingKnown = 7 });
                    Assert.Equal("Tasks [3/2]", Page(panel, "Task").Tooltip);
                    Assert.Equal("Sales", Page(panel, "Sales").Tooltip);
                    Assert.Equal("Tasks [4]", Page(other, "Task").Tooltip);
                    Assert.Equal("SMS messages", Page(other, "SMS").Tooltip);

                    // After ChangeLanguage loads de.txt and fires OnLanguageChanged, both panels'
                    // tooltips read in German with the same counts they last received.
                    LanguageService.ChangeLanguage("de");
                    Assert.Equal("Aufgaben [3/2]", Page(panel, "Task").Tooltip);
                    Assert.Equal("Verkäufe", Page(panel, "Sales").Tooltip);
                    Assert.Equal("Aufgaben [4]", Page(other, "Task").Tooltip);
                }
                finally
                {
                    // Restores English for the tests that follow, since LanguageService is static,
                    // and disposes the second panel's form, which no using owns.
                    LanguageService.ChangeLanguage("en");
                    other.FindForm().Dispose();
                }
            }
        }
    }
}
