using System;
using System.Collections.Generic;

using _op = Omron.Common.DataModel;


namespace Omron.Controls.PE4NET.CA4COM
{
    /// <summary>
    /// カテゴリの実装。
    /// </summary>
    public class COMCategory : _op.ICACategory
    {
        /// <summary>
        /// カテゴリ名。
        /// </summary>
        private String m_caption;

        /// <summary>
        /// 親カテゴリ。
        /// </summary>
        private _op.ICACategory m_parent;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="caption">カテゴリ名。</param>
        /// <param name="parent">親カテゴリ。</param>
        public COMCategory(String caption, _op.ICACategory parent)
        {
            m_caption = caption;
            // Null here marks a top-level category; the one-argument constructor passes null.
            m_parent = parent;
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="caption">カテゴリ名。</param>
        public COMCategory(String caption)
            : this(caption, null)
        {

        }

        /// <summary>
        /// カテゴリ名。
        /// </summary>
        public String Caption
        {
            get { return m_caption; }
        }

        /// <summary>
        /// 子カテゴリ一覧。
        /// </summary>
        public ICollection<_op.ICACategory> Children
        {
            // Returns null rather than an empty collection, so callers must check for null before
            // enumerating.
            get { return null; }
        }

        /// <summary>
        /// パラメータ一覧。
        /// </summary>
        public ICollection<_op.ICAParameter> Parameters
        {
            // Also null, never empty; enumerate only after a null check.
            get { return null; }
        }

        /// <summary>
        /// 親カテゴリ。
        /// </summary>
        public _op.ICACategory Parent
        {
            get { return m_parent; }
            // Only this assembly or a derived class can re-parent a category after construction.
            protected internal set { m_parent = value; }
        }
    }
}
