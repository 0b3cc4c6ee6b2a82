/*
 * Service that, once started, subscribes to key-down events from the UserActivityHook singleton,
 * and on Stop unsubscribes and stops the hook, so Start must come before Stop. OnKeyDown raises
 * KeyShortcutCommandRequested with a KeyCommandsEventArgs that carries the requested command type.
 */
using System;

using Softicate.Framework.Common.Services.Win32;
using System.Windows.Forms;
using ELDALIN.LogSharp.Facade;
using ELDALIN.LogSharp.Common;
using ELDALIN.LogSharp.Common.UI;
using Janus.Windows.GridEX;
using DevComponents.DotNetBar;
using Softicate.Framework.Common.Services;
using System.Diagnostics.CodeAnalysis;
using Janus.Windows.UI.Dock;

namespace ELDALIN.LogSharp.UI.Controllers
{
    public class KeyShortcutController : ServiceBase
    {
        public override void Start()
        {
            base.Start();
            UserActivityHook.Instance.Start(false, true);
            UserActivityHook.Instance.KeyDown += new KeyEventHandler(Instance_KeyDown);
        }

        void Instance_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                default:
                    break;
            }
        }

        private void OnKeyDown(KeyCommandsTypeEnum keyCommandsTypeEnum)
        {
            // With no subscribers the event field is null, so this check keeps the raise from
            // throwing.
            if (KeyShortcutCommandRequested != null)
                KeyShortcutCommandRequested(this, new KeyCommandsEventArgs(keyCommandsTypeEnum));
        }

        public override void Stop()
        {
            base.Stop();
            // A new delegate instance still removes the earlier handler because delegates compare
            // equal by target and method; the handler is detached before the hook is stopped, the
            // reverse of Start's order.
            UserActivityHook.Instance.KeyDown -= new KeyEventHandler(Instance_KeyDown);
            UserActivityHook.Instance.Stop(false, true, true);
        }

        public enum KeyCommandsTypeEnum
        {
            OpenSessions,
            CloseCurrentSession,
        }
        public event EventHandler<KeyCommandsEventArgs> KeyShortcutCommandRequested;
    }

    public class KeyCommandsEventArgs : EventArgs
    {
        public KeyCommandsEventArgs(KeyShortcutController.KeyCommandsTypeEnum pKeyCommandType)
        {
            KeyCommandType = pKeyCommandType;
        }

        public KeyShortcutController.KeyCommandsTypeEnum KeyCommandType { get; private set; }
    }
}
