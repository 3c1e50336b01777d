using System.Linq.Expressions;
using dralaria.driver.rubezh_08.module.services;
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.EntityFrameworkCore;

namespace dralaria.driver.rubezh_08.module.interfaces
{
    /// <summary>
    /// Работа с <see cref="RubezhLink"/>
    /// </summary>
    public interface IRubezhLink
    {
        /// <summary>
        /// Получение привязки по условию
        /// </summary>
        /// <param name="serial">Сетевой индекс контроллера</param>
        /// <param name="selectLinkSet">Отображение для выбора нужного множества элементов</param>
        /// <param name="predicate">Условие</param>
        /// <param name="token">Токен отмены</param>
        /// <typeparam name="T">Тип привязки</typeparam>
        /// <returns>Привязка</returns>
        public ValueTask<T> GetLink<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet,
            Expression<Func<T, bool>> predicate, CancellationToken token)
            where T : RubezhLink;

        /// <summary>
        /// Получение привязок для указанного контроллера
        /// </summary>
        /// <param name="serial">Сетевой индекс контроллера</param>
        /// <param name="selectLinkSet">Отображение для выбора нужного множества элементов</param>
        /// <param name="token">Токен отмены</param>
        /// <typeparam name="T">Тип привязки</typeparam>
        /// <returns>Массив привязок</returns>
        public ValueTask<IReadOnlyCollection<T>> GetLinks<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet,
            CancellationToken token) where T : RubezhLink;

        /// <summary>
        /// Вставка или обновление привязки
        /// </summary>
        /// <param name="selectLinkSet">Отображение для выбора нужного множества элементов</param>
        /// <param name="link">Привязка</param>
        /// <param name="token">Токен отмены</param>
        /// <typeparam name="T">Тип привязки</typeparam>
        /// <returns>Вставленная или обновленная привязка</returns>
        public ValueTask<T> UpdateLink<T>(Func<RubezhContext, DbSet<T>> selectLinkSet, T link,
            CancellationToken token)
            where T : RubezhLink;

        /// <summary>
        /// Удаление привязки
        /// </summary>
        /// <param name="serial">Сетевой индекс контроллера</param>
        /// <param name="selectLinkSet">Отображение для выбора нужного множества элементов</param>
        /// <param name="predicate">Условие</param>
        /// <param name="token">Токен отмены</param>
        /// <typeparam name="T">Тип привязки</typeparam>
        public ValueTask DeleteLink<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet,
            Expression<Func<T, bool>> predicate
            , CancellationToken token)
            where T : RubezhLink;

        /// <summary>
        /// Удаление всех привязок для конкретного контроллера
        /// </summary>
        /// <param name="serial">Сетевой индекс контроллера</param>
        /// <param name="selectLinkSet">Отображение для выбора нужного множества элементов</param>
        /// <param name="token">Токен отмены</param>
        /// <typeparam name="T">Тип привязки</typeparam>
        public ValueTask DeleteAllLinks<T>(ushort serial, Func<RubezhContext, DbSet<T>> selectLinkSet
            , CancellationToken token)
            where T : RubezhLink;
    }
}
