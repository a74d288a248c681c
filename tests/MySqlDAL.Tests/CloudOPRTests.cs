/*
 * Runs MonCdBscInfo from the CloudOPR layer against the test database. One test takes a card
 * through add, read, update and delete; the other checks which card GetModelByDownTm picks. Each
 * cdId comes from Db.Key, so rows from other tests never clash. The second test deletes its card
 * in finally, so its very early DownTime cannot reach later tests or runs.
 */
using System;
using MySqlDAL.CloudOPR;
using Xunit;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// The cloud side of the monthly cards. GetModelByDownTm gives the one card whose download time came first, so
    /// every card made here is due tomorrow unless a test says otherwise.
    /// </summary>
    public class MonCdBscInfoTests
    {
        private readonly MonCdBscInfo handle = new MonCdBscInfo();

        private static PMS.Model.businessSetting.MonCdBscInfo Card(string cdId)
        {
            return new PMS.Model.businessSetting.MonCdBscInfo { cdId = cdId, kd_id = 2, name = "张三", carColor = "蓝", allAddMon = 100,
                st_tm = new DateTime(2024, 1, 1), ov_tm = new DateTime(2024, 12, 31), CTime = new DateTime(2024, 1, 1),
                MTime = new DateTime(2024, 1, 2), DownTime = DateTime.Now.AddDays(1), ParkID = "K1", MonKdID = "M1" };
        }

        [Fact]
        public void AddFindUpdateAndDeleteACloudCard()
        {
            string plate = Db.Key("粤");
            PMS.Model.businessSetting.MonCdBscInfo card = Card(plate);
            // Add returns 0 for a new card and 1 when the cdId already exists, so the second call
            // shows a duplicate is reported rather than stored twice.
            Assert.Equal(0, handle.Add(card));
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists(plate));
            card = handle.GetModel(plate);
            Assert.Equal("蓝", card.carColor);
            Assert.Equal(100f, card.allAddMon);
            Assert.Equal("M1", card.MonKdID);
            Assert.Equal(new DateTime(2024, 1, 2), card.MTime);
            card.ParkID = "K2";
            Assert.True(handle.Update(card));
            Assert.Equal("K2", handle.GetModel(plate).ParkID);
            Assert.True(handle.Delete(plate));
            // A second Delete, and the Update after it, return false because no row matches the
            // cdId any more.
            Assert.False(handle.Delete(plate));
            Assert.False(handle.Update(card));
            Assert.False(handle.Exists(plate));
            Assert.Null(handle.GetModel(plate));
        }

        [Fact]
        public void TheCardDueFirstIsDownloadedNext()
        {
            string plate = Db.Key("粤");
            PMS.Model.businessSetting.MonCdBscInfo card = Card(plate);
            card.DownTime = new DateTime(1990, 1, 1);
            Assert.Equal(0, handle.Add(card));
            try
            {
                card = handle.GetModelByDownTm();
                Assert.Equal(plate, card.cdId);
                Assert.Equal(new DateTime(1990, 1, 1), card.DownTime);
            }
            finally
            {
                handle.Delete(plate);
            }
            // The ?. covers a table with no cards left, where GetModelByDownTm gives null.
            Assert.NotEqual(plate, handle.GetModelByDownTm()?.cdId);
        }
    }
}
