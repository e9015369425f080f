/*
 * Implements a fixed-capacity ring buffer of ints; once full, each Write overwrites the oldest
 * entry, and Read consumes entries in write order.
 */
namespace LanvoNex
{
    public class cBuff
    {
        public int[] mData;

        public int mWriteIndex;
        public int mReadIndex;
        public int mCount;
        public int mLength;

        public cBuff(int nLength)
        {
            mReadIndex = 0;
            mWriteIndex = 0;
            mCount = 0;
            mData = new int[nLength];
            mLength = nLength;
        }

        public void Write(int nInput)
        {
            mData[mWriteIndex] = nInput;

            mCount++;
            mWriteIndex++;
            mWriteIndex %= mLength;

            // At full capacity the count stays at the length and the read index follows the write
            // index, dropping the oldest value.
            if (mCount > mLength - 1)
            {
                mCount = mLength;
                mReadIndex = mWriteIndex;
            }
        }

        public int Read()
        {
            if (mCount > 0)
            {
                int r;
                r = mData[mReadIndex];
                mCount--;
                mReadIndex++;
                mReadIndex %= mLength;
                return r;
            }

            // When empty, returns the slot at the read index without consuming anything.
            return Peek();
        }

        public int Peek()
        {
            return mData[mReadIndex];
        }

    }
}
