/*
 * Turns the actions that the action service keeps under a parent Id into Windows Forms menu and
 * toolbar items, walking their child actions recursively. Labels come from the resource service,
 * and choosing an item runs its action's command through the command service. Toolbar items take
 * their drop-down contents from CreateMenuItems, so only the top level of a toolbar differs from a
 * menu.
 */
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Services;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// An item per action, named after its Id, labelled with its LabelId's string resource; an action
    /// with a command executes it when chosen, one with child actions opens them.
    /// </summary>
    public class ToolbarFactory : IToolbarFactory
    {
        private readonly IActionService m_actionService;
        private readonly ICommandService m_commandService;
        private readonly IResourceService m_resourceService;

        public ToolbarFactory(IActionService actionService, ICommandService commandService, IResourceService resourceService)
        {
            m_actionService = actionService;
            m_commandService = commandService;
            m_resourceService = resourceService;
        }

        public ToolStripItem[] CreateMenuItems(string parentId)
        {
            // Every action becomes a menu item that holds its own children as drop-down items,
            // built by recursing on its Id. An item with both children and a command opens the
            // children and also runs the command on click.
            return m_actionService.GetChildActions(parentId).Select(action =>
            {
                if (action.Style == ActionStyle.Separator)
                {
                    return (ToolStripItem)new ToolStripSeparator { Name = action.Id };
                }
                ToolStripMenuItem item = new ToolStripMenuItem(GetLabel(action)) { Name = action.Id };
                item.DropDownItems.AddRange(CreateMenuItems(action.Id));
                Bind(item, action);
                return item;
            }).ToArray();
        }

        public ToolStripItem[] CreateToolbarItems(string parentId)
        {
            return m_actionService.GetChildActions(parentId).Select(action =>
            {
                if (action.Style == ActionStyle.Separator)
                {
                    return (ToolStripItem)new ToolStripSeparator { Name = action.Id };
                }
                // Children are built as menu items, so any deeper levels appear as nested
                // drop-down menus under the toolbar item.
                ToolStripItem[] children = CreateMenuItems(action.Id);
                // A drop-down with a command of its own runs it from its button, as a split button does.
                if (children.Length > 0 && (action.Style == ActionStyle.SplitButton || action.CommandId != null))
                {
                    ToolStripSplitButton splitButton = new ToolStripSplitButton(GetLabel(action)) { Name = action.Id };
                    splitButton.DropDownItems.AddRange(children);
                    if (action.CommandId != null)
                    {
                        // ButtonClick fires for the button part only, so choosing the arrow opens
                        // the list without running the command.
                        splitButton.ButtonClick += (sender, e) => m_commandService.Execute(action.CommandId, action.CommandParameters);
                    }
                    return splitButton;
                }
                // Reached only when the action has children but no command and is not a
                // SplitButton, so the drop-down button needs no click handler.
                if (children.Length > 0)
                {
                    ToolStripDropDownButton dropDown = new ToolStripDropDownButton(GetLabel(action)) { Name = action.Id };
                    dropDown.DropDownItems.AddRange(children);
                    return dropDown;
                }
                // A childless action becomes a plain button even when its style is SplitButton.
                ToolStripButton button = new ToolStripButton(GetLabel(action)) { Name = action.Id };
                Bind(button, action);
                return button;
            }).ToArray();
        }

        private void Bind(ToolStripItem item, ActionConfiguration action)
        {
            if (action.CommandId != null)
            {
                item.Click += (sender, e) => m_commandService.Execute(action.CommandId, action.CommandParameters);
            }
        }

        private string GetLabel(ActionConfiguration action)
        {
            // Takes the resource string first. When that is null it takes the LabelId itself, and
            // when both are null it takes the action Id.
            return m_resourceService.GetString(action.LabelId) ?? action.LabelId ?? action.Id;
        }
    }
}
