/*
 * Declares two internal action contracts, one that takes a parameter and one that takes none.
 */
using System.Security.Cryptography.X509Certificates;

namespace Foundation.MvvmUtils;

internal interface IExecuteActionWithParameter
{
    void ExecuteAction(object parameter);
}

internal interface IExecuteAction
{
    void ExecuteAction();
}
