/*
 * Takes module registrations and forwards each to the action, command, resource or view service.
 * RegisterView starts a fluent chain: its CommandRegistrar ties a show-view command to that view
 * and registers it. The returned ActionRegistrar then binds any number of actions to the command's
 * Id, as in RegisterView(v).WithCommand(c).AsAction(a).AsAction(b).
 */
using System.Resources;
using Jalbeno.Core.Actions;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Unity;

namespace Jalbeno.Core
{
#pragma warning disable 612,618
    public class Registrar : IRegistrar, IViewRegistrar
#pragma warning restore 612,618
    {
        private readonly IActionService m_actionService;
        private readonly ICommandService m_commandService;
        private readonly IResourceService m_resourceService;

        private readonly Regions.IViewService m_viewService;

        public Registrar(IActionService actionService, ICommandService commandService, IResourceService resourceService, Regions.IViewService viewService)
        {
            m_viewService = viewService;
            m_actionService = actionService;
            m_commandService = commandService;
            m_resourceService = resourceService;
        }

        public void RegisterAction(ActionConfiguration action)
        {
            m_actionService.RegisterAction(action);
        }

        public IActionRegistrar RegisterCommand(CommandConfiguration command)
        {
            m_commandService.RegisterCommand(command);
            // Actions registered through the returned object get this command's Id.
            return new ActionRegistrar(m_actionService, command.Id);
        }

        public ICommandRegistrar RegisterView(ViewConfiguration view)
        {
            m_viewService.RegisterView(view);
            return new CommandRegistrar(this, view);
        }

        public void RegisterStringResources(ResourceManager resourceManager)
        {
            m_resourceService.RegisterStringResources(resourceManager);
        }

        private class CommandRegistrar : ICommandRegistrar
        {
            private readonly Registrar m_registrar;
            private readonly ViewConfiguration m_view;

            public CommandRegistrar(Registrar registrar, ViewConfiguration view)
            {
                m_registrar = registrar;
                m_view = view;
            }

            public IActionRegistrar WithCommand(ShowViewCommandConfiguration command)
            {
                // Sets View on the caller's command object before it is registered, so the command
                // always shows the view given to RegisterView.
                command.View = m_view;
                return m_registrar.RegisterCommand(command);
            }
        }

        private class ActionRegistrar : IActionRegistrar
        {
            private readonly IActionService m_actionService;
            private readonly string m_commandId;

            public ActionRegistrar(IActionService actionService, string commandId)
            {
                m_actionService = actionService;
                m_commandId = commandId;
            }

            public IActionRegistrar AsAction(ActionConfiguration action)
            {
                // Overwrites CommandId on the caller's action object; returning this lets several
                // actions be bound to one command.
                action.CommandId = m_commandId;
                m_actionService.RegisterAction(action);
                return this;
            }
        }
    }
}
