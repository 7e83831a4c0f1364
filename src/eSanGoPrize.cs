public enum eSanGoPrize
{
    /// <summary>
    /// Prize_Wild is 10.
    /// </summary>
    NONE=0,
    Prize_Leader, // 剛羽
    Prize_ZhenJi, //甄姬 
    Prize_JiaXu, //賈詡
    Prize_Wade, //黃忠
    Prize_Pound, //300金
    Prize_XiaHouChun, //夏侯淳
    Prize_XiaHouYuan, //夏侯元
    Prize_CaoCao, //曹操
    Prize_Bonus, //BONUS
    Prize_Wild //wild
}
