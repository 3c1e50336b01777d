using dralaria.driver.streletz.module.api;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.streletz.module.use_cases.actions;

/// <summary>
/// Интерфейс для обработчиков команд драйвера
/// </summary>
public interface IActionExecutor
{
    /// <summary>
    /// Проверка возможности исполнения команды
    /// </summary>
    bool CanExecute(IUnit unit, IAction action);

    /// <summary>
    /// Исполнить команду
    /// </summary>
    Task<IMessage?> ExecuteAsync(RootNode<IStreletzGateway> root, IUnit unit, IAction action, CancellationToken token);
}
