namespace CUNCA
{
    using App.Reports;
    using Dialogs2;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Class of the dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the t key.</typeparam>
    internal sealed class KeyedTextLookup<TKey>
    {
        /// <summary>
        /// The dictionary.
        /// </summary>
        private readonly IReadOnlyDictionary<TKey, string> dict;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyedTextLookup{TKey}" /> class.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        public KeyedTextLookup(params KeyValuePair<TKey, string>[] dict)
            : this(dict?.ToDictionary(p => p.Key, p => p.Value))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyedTextLookup{TKey}" /> class.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        public KeyedTextLookup(params (TKey, string)[] dict)
            : this(dict?.ToDictionary(p => p.Item1, p => p.Item2))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyedTextLookup{TKey}" /> class.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        /// <exception cref="ArgumentNullException"> dict must not be null </exception>
        public KeyedTextLookup(IReadOnlyDictionary<TKey, string> dict)
        {
            // Both params constructors pass null through to here, so a null argument always ends
            // in ArgumentNullException. A duplicate key in their input throws ArgumentException
            // from ToDictionary.
            this.dict = dict ?? throw new ArgumentNullException(nameof(dict));
        }

        /// <summary>
        /// 指定したキーを持つ文字列を取得します。<para />
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>キーに対応する文字列（対応するものが無い場合は空文字）</returns>
        public string GetText(TKey key)
        {
            // The stored text is appended to the startup path with no separator added, so it must
            // carry its own leading separator. A missing key yields an empty string, not an
            // exception.
            return this.dict.TryGetValue(key, out var message) ? FormattableString.Invariant($"{Application.StartupPath}{message}") : string.Empty;
        }
    }

    /// <summary>
    /// 工程書込みエラー情報
    /// </summary>
    internal static class ErrorReporter
    {
        /// <summary>
        /// Priority.None has no entry, so reporting a success shows nothing.
        /// </summary>
        private static IReadOnlyDictionary<Priority, string> dict = new Dictionary<Priority, string>
        {
            { Priority.IoError, ResourceStrings.ResourceText039 },
            { Priority.Unexpected, ResourceStrings.ResourceText040 },
            { Priority.High, ResourceStrings.ResourceText041 },
            { Priority.LengthMismatch, ResourceStrings.ResourceText042 },
            { Priority.Critical, ResourceStrings.ResourceText043 },
            { Priority.InvalidFormat, ResourceStrings.ResourceText044 },
            { Priority.Blocked, ResourceStrings.ResourceText045 },
            { Priority.OutOfRange, ResourceStrings.ResourceText046 },
            { Priority.ReadOnly, ResourceStrings.ResourceText047 }
        };

        /// <summary>
        /// 工程書込みエラーをユーザへ通知
        /// </summary>
        /// <param name="error">工程書込みエラー</param>
        /// <param name="output">エラー表示インターフェース</param>
        public static void Report(Priority error, MessageBoxService output)
        {
            // Codes without an entry are ignored silently rather than shown.
            if (dict.ContainsKey(error))
            {
                // Every warning starts with the shared ResourceText038 text.
                var text = ResourceStrings.ResourceText038 + dict[error];
                output.Show(new MessageBoxRequest(text, ResourceStrings.ResourceText004, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1));
            }
        }
    }
}
