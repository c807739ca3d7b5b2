/*
 * Keeps client-side tournament state per level and persists it through
 * MainController.Instance.Storage under the key "__TournamentModel". Instance prefers that stored
 * copy and otherwise builds a fresh model with an empty level list. The constructor fills three
 * fixed template rosters, and CreateTournamentData expands one of them into cloned users with
 * consecutive head icons. UpdateTournamentLevelDatas creates or refreshes each level the server
 * reports and then drops the rest. Changes reach Storage only through Save.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections.Generic;
using ProtoMessage;

[System.Serializable]
public class TournamentModel
{
    private static TournamentModel instance;

    public List<TournamentLevelData> TournamentLevelsData;
    /// <summary>
    /// The template rosters are built in the constructor. CreateTournamentData uses list 2 for
    /// level 2, list 3 for level 3 and list 1 for any other level.
    /// </summary>
    protected List<TournamentUserData> DefaultUserList1;
    protected List<TournamentUserData> DefaultUserList2;
    protected List<TournamentUserData> DefaultUserList3;
    public static TournamentModel Instance
    {
        get
        {
            if (instance == null)
            {
                // A stored model is used as it is. Intial runs only for a brand-new model, so a
                // stored model keeps its saved level list.
                instance = MainController.Instance.Storage.Get<TournamentModel>("__TournamentModel");
            }
            if (instance == null)
            {
                instance = new TournamentModel();
                instance.Intial();
            }

            return instance;
        }
    }

    #region Intial Method

    public TournamentModel()
    {
        List<TournamentUserData> userList = new List<TournamentUserData>();
        // Each roster has twelve template rows, and each row is cloned typeCount times, so the
        // expanded size is the sum of those counts.
        userList.Add(new TournamentUserData(1, 1, 5000, 910, 910, 30, 55000));
        userList.Add(new TournamentUserData(2, 1, 3000, 540, 540, 30, 54000));
        userList.Add(new TournamentUserData(3, 1, 3000, 440, 440, 20, 44000));
        userList.Add(new TournamentUserData(4, 1, 12000, 1460, 1460, 50));
        userList.Add(new TournamentUserData(5, 5, 3000, 250, 250, 30));
        userList.Add(new TournamentUserData(6, 10, 6000, 240, 240, 50));
        userList.Add(new TournamentUserData(7, 10, 8000, 210, 210, 30));
        userList.Add(new TournamentUserData(8, 20, 8000, 160, 160, 30));
        userList.Add(new TournamentUserData(9, 20, 5000, 50, 50, 30));
        userList.Add(new TournamentUserData(10, 10, 10000, 60, 0, 30));
        userList.Add(new TournamentUserData(11, 10, 10000, 50, 0, 30, 250));
        userList.Add(new TournamentUserData(11, 10, 90000, 50, 0, 30));
        DefaultUserList1 = userList;

        userList = new List<TournamentUserData>();
        userList.Add(new TournamentUserData(1, 1, 5000, 12800, 12800, 30, 770000));
        userList.Add(new TournamentUserData(2, 1, 3000, 7600, 7600, 30, 762000));
        userList.Add(new TournamentUserData(3, 1, 3000, 6000, 6000, 20, 600500));
        userList.Add(new TournamentUserData(4, 1, 12000, 19300, 19300, 50));
        userList.Add(new TournamentUserData(5, 5, 3000, 2500, 2500, 30));
        userList.Add(new TournamentUserData(6, 10, 6000, 2400, 2400, 50));
        userList.Add(new TournamentUserData(7, 10, 8000, 2500, 2500, 30));
        userList.Add(new TournamentUserData(8, 20, 8000, 600, 600, 30));
        userList.Add(new TournamentUserData(9, 20, 5000, 300, 300, 30));
        userList.Add(new TournamentUserData(10, 10, 10000, 1800, 0, 30));
        userList.Add(new TournamentUserData(11, 10, 10000, 1000, 0, 30, 5000));
        userList.Add(new TournamentUserData(11, 10, 90000, 500, 0, 30));
        DefaultUserList2 = userList;

        userList = new List<TournamentUserData>();
        userList.Add(new TournamentUserData(1, 1, 10000, 1070000, 1070000, 50, 32200000));
        userList.Add(new TournamentUserData(2, 1, 6000, 380000, 380000, 50, 19200000));
        userList.Add(new TournamentUserData(3, 1, 3000, 180000, 180000, 25, 18000000));
        userList.Add(new TournamentUserData(4, 1, 10000, 426000, 426000, 80, 12800000));
        userList.Add(new TournamentUserData(5, 6, 5000, 130000, 130000, 50));
        userList.Add(new TournamentUserData(6, 10, 5000, 65000, 65000, 50));
        userList.Add(new TournamentUserData(7, 10, 5000, 28000, 28000, 50));
        userList.Add(new TournamentUserData(8, 20, 5000, 10000, 10000, 60));
        userList.Add(new TournamentUserData(9, 20, 10000, 15000, 15000, 30));
        userList.Add(new TournamentUserData(10, 10, 10000, 6000, 0, 30));
        userList.Add(new TournamentUserData(11, 10, 10000, 5000, 0, 50, 65000));
        userList.Add(new TournamentUserData(11, 10, 90000, 5000, 0, 30));
        DefaultUserList3 = userList;

        instance = this;
    }

    public void Intial()
    {
        TournamentLevelsData = new List<TournamentLevelData>();
    }

    public void CreateTournamentData(int level)
    {
        TournamentLevelData data = new TournamentLevelData();
        data.TournamentLevel = level;

        List<TournamentUserData> userDatas = data.TournamentUsers.TournamentUserData;
        int index = 0;
        List<TournamentUserData> user_list = DefaultUserList1;
        if (level == 2) { user_list = DefaultUserList2; }
        else if (level == 3) { user_list = DefaultUserList3; }

        // With int bounds, Random.Range excludes the maximum, so iconstart is at most
        // PlayerHeadIcon.Count - 102. Icon indices stay in range only while the expanded roster
        // has at most 102 users.
        int iconstart = Random.Range(0, TournamentPlayerManager.Instance.PlayerHeadIcon.Count - 101);

        for (int i = 0; i < user_list.Count; i++) {
            for (int j = 0; j < user_list[i].typeCount; j++) {
                // createIndex runs from 0 across all rows, and each clone takes the icon at that
                // same offset from iconstart.
                TournamentUserData temp = user_list[i].clone();
                temp.createIndex = index;
                temp.headUrl = TournamentPlayerManager.Instance.PlayerHeadIcon[iconstart + index];
                userDatas.Add(temp);
                index++;
            }
        }


        // There is no check for an existing entry with this level. UpdateTournamentLevelData calls
        // this only after its lookup has returned null.
        TournamentLevelsData.Add(data);
    }
    #endregion

    #region Save
    /// <summary>
    /// Stores the singleton Instance, which need not be this object. Storage.Save runs only when
    /// IsStorageSave is true, and StorageSave runs it on its own.
    /// </summary>
    public void Save(bool IsStorageSave = false)
    {
        MainController.Instance.Storage.Set<TournamentModel>("__TournamentModel", TournamentModel.Instance);
        if (IsStorageSave == true)
        {
            MainController.Instance.Storage.Save();
        }
    }

    public void StorageSave()
    {
        MainController.Instance.Storage.Save();
    }
    #endregion

    #region Utility
    //Get Tournament Data for level
    public TournamentLevelData getTournamentLevelData(int level)
    {
        // A linear scan that returns the first entry with the level, or null. The stored object
        // itself is returned, so changes to it change the model.
        for (int i = 0; i < TournamentLevelsData.Count; i++)
        {
            if (TournamentLevelsData[i].TournamentLevel == level)
            {
                string result = SerializerHelper.Serialize(TournamentLevelsData[i]);
                return TournamentLevelsData[i];
            }
        }
        return null;
    }
    //remove Tournament Data for level
    public void removeTournamentLevelData(int level)
    {
        // Removes only the first entry with the level and then stops. An absent level leaves the
        // list unchanged.
        for (int i = 0; i < TournamentLevelsData.Count; i++)
        {
            if (TournamentLevelsData[i].TournamentLevel == level)
            {
                TournamentLevelsData.Remove(TournamentLevelsData[i]);
                break;
            }
        }
    }

    public int getTournamentLevel(int bet)
    {
        // A bet up to 500 gives level 1, a bet from 501 to 5000 gives level 2, and anything larger
        // gives level 3. Zero and negative bets fall into level 1.
        if (bet <= 500)
        {
            return 1;
        }
        else if (bet <= 5000)
        {
            return 2;
        }
        return 3;
    }

    public List<int> getPlayingTournamentLevel() {
        List<int> levels = new List<int>();
        // Checks levels 1 to 3 only. A level counts if it exists and its passTime is below 300 (5
        // * 60), so 299 is included and 300 is not.
        for (int i = 1; i < 4; i++) {
            TournamentLevelData data = getTournamentLevelData(i);
            if (data != null && data.passTime < 5 * 60) {
                levels.Add(i);
            }
        }
        return levels;
    }

    public void UpdateTournamentLevelDatas(ClaimUserTournamentResp TournamentInfos)
    {
        // Each reported level is created or refreshed first, so new levels already exist when the
        // pruning pass below checks them.
        for (int i = 0; i < TournamentInfos.tournament.Count; ++i)
        {
            Tournament info = TournamentInfos.tournament[i];
            UpdateTournamentLevelData(info);
        }
        // Walks backwards so that RemoveAt does not shift entries not yet visited. A local level
        // matching no tournament_id is dropped, and an empty server list clears every level.
        for (int i = TournamentLevelsData.Count - 1; i >= 0; --i) {
            bool found = false;
            for (int j = 0; j < TournamentInfos.tournament.Count; j ++) {
                if (TournamentLevelsData[i].TournamentLevel == TournamentInfos.tournament[j].tournament_id) {
                    found = true;
                    break; 
                }
            }
            if (found == false){
                TournamentLevelsData.RemoveAt(i);
            }
        }
    }


    public void UpdateTournamentLevelData(Tournament info)
    {
        TournamentLevelData levelData = getTournamentLevelData(info.tournament_id);

        // A missing level is created from its template roster and looked up again. The second
        // lookup succeeds because CreateTournamentData appends an entry with exactly this level.
        if (levelData == null){
            CreateTournamentData(info.tournament_id);
            levelData = getTournamentLevelData(info.tournament_id);
        }

        // Time advances only when end_time is at most 300. A negative end_time passes the full
        // 300; otherwise the value is 300 - end_time - passTime, so end_time 200 and passTime 50
        // give 50.
        if(info.end_time <= 5 * 60){
            if(info.end_time < 0){
                levelData.update(5 * 60);
            }else{
                float update_time = 5 * 60 - info.end_time - levelData.passTime;
                levelData.update(update_time);
            }
        }

        levelData.mywinpool = info.win_sum;
        levelData.finalwinpool = info.tournament_jackpot;
        levelData.isOver = false;
        levelData.isRequestEnd = false;
        // Sorting comes before the lastpoint pass, so the three server scores go to users in
        // sorted order.
        levelData.TournamentUsers.SortTournamentUsers();

        // count rises for any user of type 1, 2 or 3, so the loop stops after the third such user
        // in sorted order, whatever mix of types it has met.
        int count = 0;
        for (int i = 0; i < levelData.TournamentUsers.TournamentUserData.Count; i++)
        {
            if (levelData.TournamentUsers.TournamentUserData[i].userType == 1)
            {
                levelData.TournamentUsers.TournamentUserData[i].lastpoint = info.first_win;
                count ++;
            }
            else if (levelData.TournamentUsers.TournamentUserData[i].userType == 2)
            {
                levelData.TournamentUsers.TournamentUserData[i].lastpoint = info.second_win;
                count++;
            }
            else if (levelData.TournamentUsers.TournamentUserData[i].userType == 3)
            {
                levelData.TournamentUsers.TournamentUserData[i].lastpoint = info.third_win;
                count++;
            }
            if (count >= 3) {
                break;
            }
        }
    }

    public void EndTournament(ClaimTournamentPrizeResp TournamentInfo) {
        TournamentLevelData data = getTournamentLevelData(TournamentInfo.tournament_id);
        // An unknown tournament_id is ignored. Otherwise both flags stay set until
        // UpdateTournamentLevelData next resets them.
        if (data != null) {
            data.isOver = true;
            data.isRequestEnd = true;
        }
    }
    #endregion
}
