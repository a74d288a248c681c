-- The car park's Alipay settings: one row, written by Park_AddWechatAndAlipayConfig_ZZW.
CREATE TABLE T_PAK_Alipay_PayParams (
    alipay_app_id varchar(100),
    alipay_pid varchar(100),
    alipay_rsa_public_key varchar(3000),
    rsa_private_key varchar(3000),
    alipay_charset varchar(20),
    alipay_sign_type varchar(20),
    TagName varchar(100),
    GoodsName varchar(100)
);
