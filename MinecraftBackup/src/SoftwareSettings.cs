/*
 * Holds four on/off options and saves them to a file with BinaryFormatter. Loading reads the file
 * through a binder that accepts only this type. It then copies each value into the existing
 * instance, so objects that already hold a reference to it see the new values.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MinecraftBackup
{
    /// <summary>
    /// ソフトウェア設定 (Setting.ssd)
    /// </summary>
    [Serializable]
    public class SoftwareSettings
    {
        public enum BackupModes { Standard, SizeDelete, CountDelete }

        //起動時に最新バージョンを確認する
        public bool UpdateCheck { get; set; }
        //起動時に前回のバックアップ設定 (LastBackup.sd) を読み込む
        public bool LastSettingLoad { get; set; }
        //バックアップ終了時に音を鳴らす
        public bool EndSound { get; set; }
        //コピーしたファイルの行に色を付ける
        public bool ListViewRefresh { get; set; }

        /// <summary>
        /// 読み込みで作ってよいのは SoftwareSettings だけ
        /// </summary>
        sealed class SettingsBinder : SerializationBinder
        {
            /// <summary>
            /// Only the type name is checked, and assemblyName is ignored. Any other type named in
            /// the stream, whether it is the root object or a nested one, makes the load fail with
            /// a SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName != typeof(SoftwareSettings).FullName)
                    throw new SerializationException("Unexpected type in settings file: " + typeName);
                return typeof(SoftwareSettings);
            }
        }

        /// <summary>
        /// These defaults hold until settingLoad succeeds. Only LastSettingLoad starts out off.
        /// </summary>
        public SoftwareSettings()
        {
            this.UpdateCheck = true;
            this.LastSettingLoad = false;
            this.EndSound = true;
            this.ListViewRefresh = true;
        }

        public void settingExport(string Path)
        {
            // FileMode.Create replaces an existing file. Errors such as a missing folder or a
            // denied write come straight out of this method to the caller.
            using (FileStream fs = new FileStream(Path, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, this);
            }
        }

        public void settingLoad(string Path)
        {
            // FileMode.Open throws FileNotFoundException when the file does not exist, so the
            // first run has to handle that case.
            using (FileStream fs = new FileStream(Path, FileMode.Open))
            {
                SoftwareSettings s = (SoftwareSettings)new BinaryFormatter { Binder = new SettingsBinder() }.Deserialize(fs);
                // Export saves the whole object, but only the properties listed here are restored.
                // A new option has to be added to this list as well.
                this.UpdateCheck = s.UpdateCheck;
                this.LastSettingLoad = s.LastSettingLoad;
                this.EndSound = s.EndSound;
                this.ListViewRefresh = s.ListViewRefresh;
            }
        }
    }
}
