/*
 * Grid column that starts with a DecoratedTextCell template and accepts only DecoratedTextCell or
 * derived cells as a new template.
 */
using System;
using System.Windows.Forms;
using Bindings;

namespace App.Grid
{
    internal sealed class MaskedTextColumn : DataGridViewColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null value also fails this test, so assigning null throws
                // InvalidCastException.
                if (!(value is DecoratedTextCell))
                {
                    throw new InvalidCastException(Messages2.ftr());
                }
                base.CellTemplate = value;
            }
        }

        public MaskedTextColumn()
            : base(new DecoratedTextCell())
        {
        }
    }
}
