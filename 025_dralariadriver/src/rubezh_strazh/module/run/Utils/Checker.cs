/*
 * Validates named parameters read from a message by chaining checks on one Checker per parameter
 * name, which the ParameterValidator creates on demand and keeps. Each check reads the current
 * value again through Get and runs its predicate. The first failure, whether a false predicate or
 * an exception, marks the Checker failed and records one formatted error. Later checks on that
 * parameter are then skipped. GetErrors gathers the recorded errors from every Checker.
 */
using System.Text.RegularExpressions;
using DRAREREX.Misc;

namespace dralaria.driver.rubezh_strazh.module.run.Utils
{
    internal class Checker(ParameterValidator validator, Msg src, string prmName)
    {
        private readonly ParameterValidator _validator = validator;
        private readonly Msg _src = src;

        /// <summary>
        /// Once set, it is never cleared, so each parameter yields at most one error even when
        /// several checks are chained.
        /// </summary>
        private bool _fail = false;
        private readonly string _prmName = prmName;
        private readonly List<string> _errors = [];
        internal IEnumerable<string> Errors => _errors;

        internal Checker IsSet(Func<string, string> errorFormater)
        {
            return check(v => !string.IsNullOrWhiteSpace(v), errorFormater);
        }

        internal Checker IsHostName(Func<string, string> errorFormater)
        {
            // The predicate is true whenever the builder is constructed, so this check fails only
            // when UriBuilder throws on the value, which the catch in check records as an error.
            return check(v => new UriBuilder("http", v).ToString() != null, errorFormater);
        }

        internal Checker MinLength(int len, Func<string, string> errorFormater)
        {
            return check(v => v.Length >= len, errorFormater);
        }

        internal Checker Matches(string pattern, Func<string, string> errorFormater)
        {
            return check(v => Regex.Match(v, pattern).Success, errorFormater);
        }

        internal string Get() => _src.GetParam(_prmName);

        private Checker check(Func<string, bool> func, Func<string, string> errorFormater)
        {
            // Skipping here keeps a later check from adding a second error for a parameter that
            // already failed.
            if (_fail)
            {
                return this;
            }

            try
            {
                string tmp = Get();

                if (!func(tmp))
                {
                    _fail = true;
                    _errors.Add(errorFormater(_prmName));
                }
            }
            catch
            {
                _fail = true;
                _errors.Add(errorFormater(_prmName));
            }

            return this;
        }
    }

    internal class ParameterValidator(Msg src)
    {
        private Dictionary<string, Checker> _checkers = [];
        private readonly Msg _src = src;

        internal Checker Check(string prmName)
        {
            // Repeated calls for the same name return the same Checker, so its failure state and
            // errors carry across separate Check calls.
            if (!_checkers.TryGetValue(prmName, out _))
            {
                _checkers[prmName] = new Checker(this, _src, prmName);
            }

            return _checkers[prmName];
        }

        internal List<string> GetErrors()
        {
            return _checkers.Values.SelectMany(c => c.Errors).ToList();
        }
    }
}
