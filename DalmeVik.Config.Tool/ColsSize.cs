/*
 * Holds an integer array that subclasses fill by position. Reads past its end give 0, and writes
 * past its end are dropped instead of throwing.
 */
using System.Windows.Forms;

namespace DalmeVik.Config.Tool
{
    public abstract class ColsSize
    {
        #region フィールド

        int[] _cols;

        #endregion

        //--------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------
        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="count">要素数</param>
        protected ColsSize(int count)
        {
            // The new array starts at zero. With count 3, this[0] to this[2] read 0, and this[3]
            // also reads 0 through the bounds check.
            Cols = new int[count];
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        /// <param name="colsSize">要素</param>
        protected ColsSize(int[] colsSize)
        {
            // The given array is kept by reference, so indexer writes also change the caller's
            // array.
            Cols = colsSize;
        }

        #endregion

        //--------------------------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------------------------
        #region プロパティ

        /// <summary>
        /// カラム値を保持する配列を設定または取得します。
        /// </summary>
        int[] Cols
        {
            // A null field yields a new empty array on each call, so reads give 0 and writes are
            // lost.
            get { return _cols ?? new int[] { }; }
            set { _cols = value; }
        }

        /// <summary>
        /// カラム値を保持する配列にアクセスします。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int this[int index]
        {
            get
            {
                int[] cols = Cols;
                // Only the upper bound is checked; a negative index goes on to the array access
                // and throws.
                if (index >= cols.Length)
                {
                    return 0;
                }
                return cols[index];

            }
            set
            {
                int[] cols = Cols;
                if (index >= cols.Length)
                {
                    return;
                }
                cols[index] = value;
            }
        }

        #endregion
    }
}
