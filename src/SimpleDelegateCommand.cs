/*
 * An ICommand that runs its stored action on every Execute, ignoring the parameter; CanExecute is
 * always true and the class itself never raises CanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace TVGameLauncherGUI
{
    public class SimpleDelegateCommand : ICommand
    {
        private readonly Action m_action;

        public event EventHandler CanExecuteChanged;

        public SimpleDelegateCommand(Action action)
        {
            m_action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            m_action.Invoke();
        }
    }
}
