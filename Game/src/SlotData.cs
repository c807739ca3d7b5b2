using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

[Serializable]
[ProtoContract()]
public class SlotData
{
    /// <summary> As версии</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int Version;
    /// <summary> Имя слота</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public string Name;
    /// <summary> Конфигурация слота</summary>
    [ProtoMember(3)]
    [XmlElementAttribute]
    public Config Config;
    /// <summary> Данные по ставкам слота</summary>
    [ProtoMember(4)]
    [XmlElementAttribute]
    public BetData BetData;
    /// <summary> Данные по символам слота</summary>
    [ProtoMember(5)]
    [XmlElementAttribute]
    public SymbolsData SymbolsData;
    /// <summary> Данные по подарочным символам слота</summary>
    [ProtoMember(6)]
    [XmlElementAttribute]
    public GiftSymbolsData GiftSymbolsData;
    /// <summary> Данные по по скаттерам слота</summary>
    [ProtoMember(7)]
    [XmlElementAttribute]
    public ScatersData ScatersData;
    /// <summary> Данные по катушками слота</summary>
    [ProtoMember(8)]
    [XmlElementAttribute]
    public ReelsData ReelsData;
    /// <summary> Данные по наградам слота</summary>
    [ProtoMember(9)]
    [XmlElementAttribute]
    public RewardsData RewardsData;


    public SlotData()
    {
    }


    /// <summary> Данные символа по ID</summary>
    /// <param name="Id"> ID символа</param>
    /// <returns> Данные символа</returns>
    public SymbolData SymbolDataGet_Id(int Id)
    {
        // Returns null when the symbol list is missing or empty, but a new blank SymbolData when
        // the list has entries and none match, so callers must handle both results.
        SymbolData tSymbolData = null;
        // SymbolData is checked for Count without a null check, so a SymbolsData whose list was
        // never filled throws here.
        if (this.SymbolsData == null || this.SymbolsData.SymbolData.Count <= 0)
        {
            return tSymbolData;
        }

        // The first entry with a matching Id wins; later duplicates are ignored here but returned
        // by SymbolDataListGet_Id.
        for (int i = 0; i < this.SymbolsData.SymbolData.Count; i++)
        {
            if (this.SymbolsData.SymbolData[i].Id == Id)
            {
                tSymbolData = this.SymbolsData.SymbolData[i];
                break;
            }
        }

        if (tSymbolData == null)
        {
            return new SymbolData();
        }

        return tSymbolData;
    }


    /// <summary> Данные пула символов по ID</summary>
    /// <param name="Id"> ID символов</param>
    /// <returns> Список данных символов</returns>
    public List<SymbolData> SymbolDataListGet_Id(int Id)
    {
        // Always returns a list, which is empty rather than null when nothing matches or the data
        // is missing.
        List<SymbolData> tSymbolDatas = new List<SymbolData>();
        if (this.SymbolsData == null || this.SymbolsData.SymbolData.Count <= 0)
        {
            return tSymbolDatas;
        }

        // Collects every entry with the Id in list order, so duplicate Ids form a pool.
        for (int i = 0; i < this.SymbolsData.SymbolData.Count; i++)
        {
            if (this.SymbolsData.SymbolData[i].Id == Id)
            {
                tSymbolDatas.Add(this.SymbolsData.SymbolData[i]);
            }
        }

        return tSymbolDatas;
    }


    /// <summary> Данные символа по типу</summary>
    /// <param name="Type"> Тип символа</param>
    /// <returns> Данные символа</returns>
    public SymbolData SymbolDataGet_Type(int Type)
    {
        SymbolData tSymbolData = null;
        if (this.SymbolsData == null || this.SymbolsData.SymbolData.Count <= 0)
        {
            return tSymbolData;
        }

        // Scans from the end, so when several symbols share a Type the last one in the data wins;
        // null when none match.
        for (int i = this.SymbolsData.SymbolData.Count - 1; i >= 0; i--)
        {
            if (this.SymbolsData.SymbolData[i].Type == Type)
            {
                tSymbolData = this.SymbolsData.SymbolData[i];
                break;
            }
        }

        return tSymbolData;
    }

    /// <summary> Данные символа BIG</summary>
    /// <returns> Данные символа</returns>
    public SymbolData SymbolDataGet_BigEffect()
    {
        SymbolData tSymbolData = null;
        if (this.SymbolsData == null || this.SymbolsData.SymbolData.Count <= 0)
        {
            return tSymbolData;
        }

        // Picks the first Type 0 symbol that names an EffectBig animation; symbols with a null or
        // empty EffectBig are skipped.
        for (int i = 0; i < this.SymbolsData.SymbolData.Count; i++)
        {
            if (this.SymbolsData.SymbolData[i].Type == 0 && !string.IsNullOrEmpty(this.SymbolsData.SymbolData[i].EffectBig))
            {
                tSymbolData = this.SymbolsData.SymbolData[i];
                break;
            }
        }

        return tSymbolData;
    }

    /// <summary> Данные символа по количеству на барабане</summary>
    /// <param name="inSymbolData"> Данные символа</param>
    /// <param name="Count"> Количество на барабане</param>
    /// <returns> Данные символа</returns>
    public SymbolRewardData SymbolRewardDataGet_Count(SymbolData inSymbolData, int Count)
    {
        SymbolRewardData tSymbolRewardData = null;
        // Scans from the end, so the last reward entry with an exactly equal Count wins; there is
        // no fallback to a lower count, and the result is null with no match.
        for (int i = inSymbolData.SymbolRewardData.Count - 1; i >= 0; i--)
        {
            SymbolRewardData tVSymbolRewardData = inSymbolData.SymbolRewardData[i];
            if (Count == tVSymbolRewardData.Count)
            {
                tSymbolRewardData = tVSymbolRewardData;
                break;
            }
        }

        return tSymbolRewardData;
    }

    /// <summary> Данные символа скаттера по типу</summary>
    /// <param name="Type"> Тип символа скаттера</param>
    /// <returns> Данные символа</returns>
    public ScaterData ScaterDataGet_Type(int Type)
    {
        ScaterData tScaterData = null;
        if (this.ScatersData == null || this.ScatersData.ScaterData.Count <= 0)
        {
            return tScaterData;
        }

        for (int i = this.ScatersData.ScaterData.Count - 1; i >= 0; i--)
        {
            if (this.ScatersData.ScaterData[i].Type == Type)
            {
                tScaterData = this.ScatersData.ScaterData[i];
                break;
            }
        }

        return tScaterData;
    }
}


/// <summary>
/// Grid size of the slot: symbols per reel and number of reels.
/// </summary>
[Serializable]
[ProtoContract()]
public class Config
{
    /// <summary> Количество символов на одном барабане</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int ReelSymbolCount;
    /// <summary> Количество барабанов</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public int GroupSymbolCount;


    public Config()
    {
    }
}


/// <summary> Данные ставки</summary>
[Serializable]
[ProtoContract()]
public class BetData
{
    /// <summary> Базовая ставка</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int BaseBet;
    /// <summary> Ставка по умолчанию</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public int BetLineDefault;


    public BetData()
    {
    }
}


/// <summary>
/// Wrapper so the symbol list serializes as repeated elements under one node.
/// </summary>
[Serializable]
[ProtoContract()]
public class SymbolsData
{
    [ProtoMember(1)]
    [XmlElementAttribute]
    public List<SymbolData> SymbolData;


    public SymbolsData()
    {
    }
}


/// <summary> Данные символа</summary>
[Serializable]
[ProtoContract()]
public class SymbolData
{
    /// <summary> ID символа</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int Id;
    /// <summary> Имя символа</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public string Name;
    /// <summary> Имя файла символа</summary>
    [ProtoMember(3)]
    [XmlAttributeAttribute]
    public string NName;
    /// <summary> Тип символа</summary>
    [ProtoMember(4)]
    [XmlAttributeAttribute]
    public int Type;
    /// <summary> Ширина</summary>
    [ProtoMember(5)]
    [XmlAttributeAttribute]
    public int Width;
    /// <summary> Высота</summary>
    [ProtoMember(6)]
    [XmlAttributeAttribute]
    public int Height;
    /// <summary> Отступ в сетке x</summary>
    [ProtoMember(7)]
    [XmlAttributeAttribute]
    public int X;
    /// <summary> Отступ в сетке y</summary>
    [ProtoMember(8)]
    [XmlAttributeAttribute]
    public int Y;
    /// <summary> Анимация при получении WILD</summary>
    [ProtoMember(9)]
    [XmlAttributeAttribute]
    public string EffectWildGet;
    /// <summary> Анимация при выигрыше символа</summary>
    [ProtoMember(10)]
    [XmlAttributeAttribute]
    public string EffectScaterGet;
    /// <summary> Нужно ли анимация оставлять</summary>
    [ProtoMember(11)]
    [XmlAttributeAttribute]
    public bool EffectGetKeep;
    /// <summary> Анимация выигрыша символов</summary>
    [ProtoMember(12)]
    [XmlAttributeAttribute]
    public string Effect;
    /// <summary> Анимация изменения кол-ва FreeSpin</summary>
    [ProtoMember(13)]
    [XmlAttributeAttribute]
    public bool EffectChangeFreeSpin;
    /// <summary> Анимация больших символов в случае выигрыша нужных символов</summary>
    [ProtoMember(14)]
    [XmlAttributeAttribute]
    public string EffectBig;
    /// <summary> Необходимое количество символов для анимации больших</summary>
    [ProtoMember(15)]
    [XmlAttributeAttribute]
    public int EffectBigNeedCount;
    /// <summary> Данные по призам</summary>
    [ProtoMember(16)]
    [XmlElementAttribute]
    public List<SymbolRewardData> SymbolRewardData;


    public SymbolData()
    {
    }
}


/// <summary> Данные по призам</summary>
[Serializable]
[ProtoContract()]
public class SymbolRewardData
{
    /// <summary> Количество выигранных символов</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int Count;
    /// <summary> Бонусная сумма</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public int BonusAmount;


    public SymbolRewardData()
    {
    }
}


[Serializable]
[ProtoContract()]
public class GiftSymbolsData
{
    /// <summary> Данные подарочных символов</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public bool Gift;

    /// <summary>
    /// Id and NeedInReel both use ProtoMember tag 2, so their protobuf serialization collides even
    /// though XML keeps them apart.
    /// </summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public string Id;
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public string NeedInReel;
    [ProtoMember(3)]
    [XmlAttributeAttribute]
    public bool NeedFreeSpin;


    public GiftSymbolsData()
    {
    }
}


/// <summary>
/// Scatter rules: minimum counts for a win and for free spins, payouts per scatter type, and wild
/// payouts.
/// </summary>
[Serializable]
[ProtoContract()]
public class ScatersData
{
    /// <summary> Нужно ли проверять выигрыш слева на право</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public bool IsLeftToRight;
    /// <summary> Минимальное кол-во скаттеров для ФриСпина</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public int FreeSpinMinCount;
    /// <summary> Минимальное кол-во скаттеров для выигрыша</summary>
    [ProtoMember(3)]
    [XmlAttributeAttribute]
    public int MinCount;
    /// <summary> Данные по выигрышам символа скаттер</summary>
    [ProtoMember(4)]
    [XmlElementAttribute]
    public List<ScaterData> ScaterData;
    /// <summary> Данные по выигрышам WILD от скаттера</summary>
    [ProtoMember(5)]
    [XmlElementAttribute]
    public List<ScaterWildData> ScaterWildData;


    public ScatersData()
    {
    }
}


/// <summary> Данные по выигрышам символа скаттер</summary>
[Serializable]
[ProtoContract()]
public class ScaterData
{
    /// <summary> Тип символа скаттер</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int Type;
    /// <summary> Нужно ли ФриСпин при выигрыше</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public bool IsNeedFreeSpin;
    /// <summary> Количество символов</summary>
    [ProtoMember(3)]
    [XmlAttributeAttribute]
    public int Count;
    /// <summary> Количество ФриСпинов</summary>
    [ProtoMember(4)]
    [XmlAttributeAttribute]
    public int FreeSpinCount;


    public ScaterData()
    {
    }
}


/// <summary>
/// Wild payout from a scatter; BonusScale is multiplied by the bet.
/// </summary>
[Serializable]
[ProtoContract()]
public class ScaterWildData
{
    /// <summary> Бонусная сумма * Bet</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int BonusScale;
    /// <summary> Шанс выпадения WILD</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public int Probability;


    public ScaterWildData()
    {
    }
}


/// <summary> Данные по катушками слота</summary>
[Serializable]
[ProtoContract()]
public class ReelsData
{
    /// <summary> Высота</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public float SymbolHeight;
    /// <summary> Катушки без скаттеров</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public string NoScaterReel;
    /// <summary> Данные по катушками слота</summary>
    [ProtoMember(3)]
    [XmlElementAttribute]
    public List<ReelData> ReelData;


    public ReelsData()
    {
    }
}


/// <summary> Данные по катушками слота</summary>
[Serializable]
[ProtoContract()]
public class ReelData
{
    /// <summary> Смещение по x</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public float X;
    /// <summary> Смещение по y</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public float Y;
    /// <summary> Количество</summary>
    [ProtoMember(3)]
    [XmlAttributeAttribute]
    public int Count;
    /// <summary> Значения для генерации катушек</summary>
    [ProtoMember(4)]
    [XmlAttributeAttribute]
    public string Value;
    /// <summary>
    /// ValueFreeSpin shares ProtoMember tag 4 with Value, so the two do not round-trip separately
    /// through protobuf.
    /// </summary>
    [ProtoMember(4)]
    [XmlAttributeAttribute]
    public string ValueFreeSpin;
    [ProtoMember(5)]
    [XmlAttributeAttribute]
    public string ValueFreeSpinExtra;
    [ProtoMember(6)]
    [XmlAttributeAttribute]
    public string ValueForNovice;


    public ReelData()
    {
    }
}


/// <summary> Данные по катушками генерации призовых комбинаций слота</summary>
[Serializable]
[ProtoContract()]
public class RewardsData
{
    /// <summary> Проверка всех линий</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public bool AllLine;
    /// <summary> Проверка WILD всех линий </summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public bool Sticky;
    /// <summary> Данные по катушками генерации призовых комбинаций слота</summary>
    [ProtoMember(3)]
    [XmlElementAttribute]
    public List<RewardData> RewardData;


    public RewardsData()
    {
    }
}


/// <summary> Данные по катушками генерации призовых комбинаций слота</summary>
[Serializable]
[ProtoContract()]
public class RewardData
{
    /// <summary> ID Линии</summary>
    [ProtoMember(1)]
    [XmlAttributeAttribute]
    public int Id;
    /// <summary> Номера призовых комбинации (Это указатели)</summary>
    [ProtoMember(2)]
    [XmlAttributeAttribute]
    public string Line;
    /// <summary> Позиции призовых комбинаций (Их пересечение точка)</summary>
    [ProtoMember(3)]
    [XmlAttributeAttribute]
    public string PosX;
    [ProtoMember(4)]
    [XmlAttributeAttribute]
    public string PosY;


    public RewardData()
    {
    }
}
