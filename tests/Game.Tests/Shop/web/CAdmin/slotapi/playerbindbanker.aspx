{"ID":"1","PlayerID":"1001","NickName":"Tester","Banker":"Bank of Test","BankerName":"Tester","BankerNum":"6222000011112222","HaveData":true}
