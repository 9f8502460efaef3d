/*
 * Represents a rule that is gated by an optional boolean CellReference and may be marked inverted.
 * The rule can also report whether any registry entry under its keys has the primary flag set.
 * Location is a nullable point that callers set and read; the rule's own logic never uses it.
 */
namespace App.Reports.Grouping
{
    using App.Configuration;
    using App.Converters;
    using Bindings;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    internal sealed class ConditionalRule
    {
        private readonly ParameterRegistry registry;
        private readonly ConverterRegistry converters;
        /// <summary>
        /// Kept as passed and enumerated again on every HasMatchingRow read, so later changes to
        /// the sequence are reflected.
        /// </summary>
        private readonly IEnumerable<FieldId> keys;
        private readonly CellReference condition;
        private readonly bool inverted;
        private Point? location;

        public bool IsApplicable
        {
            get
            {
                // No condition means always applicable. Otherwise the condition must read as a
                // bool, or Evaluate throws ConversionMismatchException.
                if (this.condition == null)
                {
                    return true;
                }
                return CellReference.Evaluate<bool>(this.condition, this.registry, this.converters);
            }
        }

        public bool IsInverted
        {
            get { return this.inverted; }
        }

        public bool IsActive
        {
            // An applicable, inverted rule gives false; an applicable rule that is not inverted
            // gives true; an inapplicable rule always gives false.
            get { return (this.IsApplicable && !this.IsInverted); }
        }

        public Point? Location
        {
            get { return this.location; }
        }

        public void SetLocation(Point? value)
        {
            this.location = value;
        }

        public bool HasMatchingRow
        {
            get
            {
                // An inapplicable rule or an empty key list gives false. Otherwise the loop stops
                // at the first key that has a primary-flagged entry.
                if (!this.IsApplicable)
                {
                    return false;
                }
                foreach (FieldId key in this.keys)
                {
                    if (Enumerable.Any<ISessionState>(this.registry.EntriesFor(key), state => state.CheckPrimaryFlag()))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public ConditionalRule(bool inverted, CellReference condition, IEnumerable<FieldId> keys, ParameterRegistry registry, ConverterRegistry converters)
        {
            this.inverted = inverted;
            this.condition = condition;
            this.keys = keys;
            this.registry = registry;
            this.converters = converters;
        }
    }
}
