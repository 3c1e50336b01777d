/*
 * Produces an endless asynchronous stream of reader responses for emulation, each holding one
 * random identifier. The enumerator waits 500 ms, asks getRandomIdentifier for an identifier, and
 * yields it as a response with no error. getRandomIdentifier picks one of three generators (smart
 * card, Wiegand or touch memory), and each generator builds its own identifier.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using System.Runtime.CompilerServices;

namespace dralaria.driver.emulator.module.utils
{
    /// <summary>
    /// Асинхронная последовательность считанных идентификаторов
    /// </summary>
    public class ReadedIdentifiersSequence : IAsyncEnumerable<ReaderResponse>
    {
        /// <summary>
        /// Получение пула значений
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public async IAsyncEnumerator<ReaderResponse> GetAsyncEnumerator(CancellationToken token)
        {
            // Checked once per pass, so a cancel that arrives after the delay stops the stream
            // before the next value is made.
            while (!token.IsCancellationRequested)
            {
                // A cancel during the wait makes Task.Delay throw OperationCanceledException,
                // which ends the enumeration instead of a quiet loop exit.
                await Task.Delay(500, token);

                var identifier = getRandomIdentifier();
                yield return new(DataError.NoError, string.Empty, [identifier]);
            }//while
        }//method

        /// <summary>
        /// Получение случайного идентификтора 
        /// </summary>
        /// <returns></returns>
        private IIdentifier getRandomIdentifier()
        {
            var rnd = new Random();
            // The upper bound is exclusive, so the result is 0, 1 or 2 and the default arm below
            // is never reached.
            var generator = rnd.Next(0, 3);

            return generator switch
            {
                0 => getRandomSmartCardIdentifier(),
                1 => getRandomWiegandCardIdentifier(),
                2 => getRandomTouchMemoryCardIdentifier(),
                _ => throw new InvalidOperationException($"Incorrect type of identifier = {generator}"),
            };//switch
        }//method

        /// <summary>
        /// Получение случайного идентификтора смарт-карты
        /// </summary>
        /// <returns></returns>
        private IIdentifier getRandomSmartCardIdentifier()
        {
            var rnd = new Random();
            // Next() gives a non-negative int, so the card is a decimal string of 0 up to
            // int.MaxValue - 1.
            var card = rnd.Next().ToString();
            return new Identifier<SmartCard>
            {
                Id = new SmartCard
                {
                    Card = card,
                }
            };
        }//method

        /// <summary>
        /// Получение случайного идентификтора вигнад карты
        /// </summary>
        /// <returns></returns>
        private IIdentifier getRandomWiegandCardIdentifier()
        {
            var rnd = new Random();
            // Exclusive upper bounds give card 0..65535 and facility 0..255.
            var card = (uint)rnd.Next(0, ushort.MaxValue + 1);
            var facility = (uint)rnd.Next(0, byte.MaxValue + 1);
            return new Identifier<Wiegand>
            {
                Id = new Wiegand
                {
                    Card = card,
                    Facility = facility,
                    Size = 3
                }
            };
        }//method

        /// <summary>
        /// Получение случайного идентификтора таблеточного ключа
        /// </summary>
        /// <returns></returns>
        private IIdentifier getRandomTouchMemoryCardIdentifier()
        {
            // "X8" pads to at least eight hex digits (255 gives "000000FF"); negative values print
            // as sixteen two's-complement digits.
            var key = System.Random.Shared.NextInt64(long.MinValue, long.MaxValue).ToString("X8");
            return new Identifier<TouchMemory>
            {
                Id = new TouchMemory
                {
                    Id = key,
                },
            };
        }//method
    }//class
}//nmsp
