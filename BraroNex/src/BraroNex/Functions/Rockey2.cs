using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BraroNex.Functions
{
    /// <summary>
    /// Rockey2的包装类
    /// </summary>
    public class Rockey2 : IDisposable
    {

        #region Dll函数的引用
        /// <summary>
        /// 查找并返回当前计算机连接的加密锁数量
        /// </summary>
        /// <returns></returns>
        [DllImport("Rockey2.dll")]
        private static extern int RY2_Find();
        /// <summary>
        /// 用指定的UID打开加密锁，并返回一个操作指定加密锁的句柄，以供其它进程内函数调用
        /// </summary>
        /// <param name="mode">打开方式</param>
        /// <param name="uid">uid</param>
        /// <param name="hid">返回句柄</param>
        /// <returns></returns>
        [DllImport("Rockey2.dll")]
        private static extern int RY2_Open(int mode, int uid,ref int hid);

        /// <summary>
        /// 关闭指定句柄的加密锁, 若操作成功，则对应的句柄记录被删除，相应的硬件资源被释放; 若操作失败，则保持操作前的状态
        /// </summary>
        /// <param name="handle"></param>
        [DllImport("Rockey2.dll")]
        private static extern void RY2_Close(int handle);

        /// <summary>
        /// 加密锁定制函数，用于产生一个唯一的UID号和用户数据所需要的16字节种子码
        /// </summary>
        /// <param name="handle">与指定加密锁通讯的句柄</param>
        /// <param name="uid">输出产生的新UID</param>
        /// <param name="seed">输出新产生的16字节线性随机数, 用于产生用户的密钥数据</param>
        /// <param name="isProtect">输出一个校验标志，表示是否开启指定加密锁的数据读写保护，以保证数据存储区数据的安全性</param>
        /// <returns></returns>
        [DllImport("Rockey2.dll")]
        private static extern int RY2_GenUID(int handle, ref int uid, string seed, int isProtect);

        /// <summary>
        /// 用指定的操作句柄、数据块序号和数据块长度读取加密锁存储区的内容
        /// </summary>
        /// <param name="handle">指定操作加密锁的句柄</param>
        /// <param name="block_index">需要读取的数据块序号</param>
        /// <param name="buffer512">输出存储读取结果的数据缓冲区，最大长度512个字节</param>
        /// <returns></returns>
        [DllImport("Rockey2.dll")]
        private static extern int RY2_Read(int handle, int block_index, StringBuilder buffer512);

        /// <summary>
        /// 用指定的操作句柄、数据块索引值和数据块长度写入数据到加密锁的EEPROM存储区
        /// </summary>
        /// <param name="handle">与指定加密锁通讯的句柄</param>
        /// <param name="block_index">要写入数据的数据块序号</param>
        /// <param name="buffer512">要写入的数据</param>
        /// <returns></returns>
        [DllImport("Rockey2.dll")]
        private static extern int RY2_Write(int handle, int block_index, string buffer512);
        #endregion

        #region 成员方法及变量
        /// <summary>
        /// Holds -1 while no lock is open; Close, ReadData and WriteData decide by its sign.
        /// </summary>
        int handle;
        public Rockey2()
        {
            handle = -1;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            if (handle >= 0)
            {
                Close();
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 打开指定UID的加密锁
        /// </summary>
        /// <param name="uid">uid</param>
        /// <param name="mode">打开方式</param>
        /// <returns></returns>
        public int Open(int uid,int mode)
        {
            // Returns -1 when no lock is attached, -2 when opening reports a nonzero status, and 0
            // on success.
            int count = RY2_Find();
            int hid = 0;
            if (count <= 0)
            {
                return -1;
            }
            handle = RY2_Open(mode, uid,ref hid);
            if (handle != 0)
            {
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // Resets to -1 after closing, so repeated Close or Dispose calls skip the native call.
            if (handle >= 0)
            {
                RY2_Close(handle);
                handle = -1;
            }
        }

        /// <summary>
        /// 从加密锁中读出数据
        /// </summary>
        /// <param name="index">数据块位置</param>
        /// <returns>读出的数据</returns>
        public string ReadData(int index)
        {
            if (handle < 0)
            {
                // With no open lock, an empty string is returned without reading.
                return "";
            }
            // A capacity of 512 matches the largest block the native read can fill.
            StringBuilder data = new StringBuilder(512);
            RY2_Read(handle, index, data);
            return data.ToString();
        }

        /// <summary>
        ///  写数据到加密锁中
        /// </summary>
        /// <param name="index">数据块位置</param>
        /// <param name="data">写入的数据</param>
        /// <returns>是否操作成功</returns>
        public int WriteData(int index, string data)
        {
            if (handle < 0)
            {
                return -1;
            }
            // Returns -1 without an open lock; otherwise the native write status is returned
            // unchanged.
            return RY2_Write(handle, index, data);
        }

        /// <summary>
        /// 指定一个种子产生一个UID
        /// </summary>
        /// <param name="seed">种子</param>
        /// <param name="uid">产生的UID</param>
        /// <returns></returns>
        public int GenUID(string seed, ref int uid)
        {
            // Always passes 0 as the protect flag.
            return RY2_GenUID(handle, ref uid, seed, 0);
        }
        #endregion
    }
}
