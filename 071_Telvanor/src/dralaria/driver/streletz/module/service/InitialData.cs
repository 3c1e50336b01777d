namespace dralaria.driver.streletz.module.service;

/// <summary>
/// Record для хранения первоначальных данных для драйвера Streletz
/// </summary>
/// <param name="TypesDictionary">Словарь типов, к которым относятся устройства</param>
/// <param name="Names">Словарь имён объектов</param>
internal record InitialData(IReadOnlyDictionary<int, string> TypesDictionary, IReadOnlyDictionary<Guid, string> Names);
