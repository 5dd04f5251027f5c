/*
 * Keeps one lag formatter per DependencyLagUnit. Registering a unit again replaces its formatter,
 * and asking for an unregistered unit returns null rather than throwing, so callers must check the
 * result.
 */
using System.Collections.Generic;
using LORBEREL.Common.Dom;

namespace LORBEREL.Common.Formatters.DependencyLag
{
    public class LagFormatterManager
    {
        private readonly Dictionary<DependencyLagUnit, BaseLagFormatter> _formatters; 

        public LagFormatterManager()
        {
            _formatters = new Dictionary<DependencyLagUnit, BaseLagFormatter>();
        }

        public void Register(DependencyLagUnit dependencyLagUnit, BaseLagFormatter baseLagFormatter)
        {
            if (_formatters.ContainsKey(dependencyLagUnit))
            {
                _formatters[dependencyLagUnit] = baseLagFormatter;
            }
            else
            {
                _formatters.Add(dependencyLagUnit, baseLagFormatter);
            }
        }

        public BaseLagFormatter GetFormatter(DependencyLagUnit dependencyLagUnit)
        {
            return _formatters.ContainsKey(dependencyLagUnit) ? _formatters[dependencyLagUnit] : null;
        }
    }
}
