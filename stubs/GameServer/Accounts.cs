// Stand-in for the game server, written for this project; the game's server is not rebuilt.
// The accounts it knows, read from a JSON data file (data/gameserver/accounts.json):
//   { "accounts": [ { "name": "...", "password": "...", "account_id": N,
//                     "players": [ { FullPlayerInfo's name_ fields ... } ],
//                     "email_bodies": [ { GetEmailInfoBodyDataRsp's fields: the text and
//                                         attachments of a mail of its roles } ] } ],
//     "new_player": { the FullPlayerInfo fields a created role starts with },
//     "rand_names": [ "...", ... ] }
// The roles are filled as ConfigWriter fills a table's struct. Changes stay in memory.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using ConfigWriter;

namespace GameServerStandIn
{
    /// <summary>One account: its password and its roles.</summary>
    public class Account
    {
        public string name;
        public string password;
        public long accountID;
        public List<FullPlayerInfo> players = new List<FullPlayerInfo>();
        public long lastUsedPlayerID;
        /// <summary>The text and attachments of its roles' mails, by the mail's id.</summary>
        public Dictionary<int, GetEmailInfoBodyDataRsp> mailBodies = new Dictionary<int, GetEmailInfoBodyDataRsp>();
    }

    /// <summary>The accounts, the start of a created role and the random names, from the data file.</summary>
    public class AccountStore
    {
        public readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
        public readonly List<string> randNames = new List<string>();
        private Dictionary<string, object> newPlayer = new Dictionary<string, object>();
        private long lastPlayerID = 0;

        public static AccountStore Load(string file)
        {
            AccountStore store = new AccountStore();
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Dictionary<string, object> root = (Dictionary<string, object>)serializer.DeserializeObject(File.ReadAllText(file));
            foreach (object item in (IEnumerable)root["accounts"])
            {
                Dictionary<string, object> a = (Dictionary<string, object>)item;
                Account account = new Account();
                account.name = (string)a["name"];
                account.password = (string)a["password"];
                account.accountID = System.Convert.ToInt64(a["account_id"]);
                foreach (object p in (IEnumerable)a["players"])
                {
                    FullPlayerInfo player = new FullPlayerInfo();
                    TableWriter.Fill(player, (Dictionary<string, object>)p);
                    player.account_id_ = account.accountID;
                    account.players.Add(player);
                    store.lastPlayerID = System.Math.Max(store.lastPlayerID, player.id_);
                    account.lastUsedPlayerID = player.id_;
                }
                if (a.ContainsKey("email_bodies"))
                {
                    foreach (object b in (IEnumerable)a["email_bodies"])
                    {
                        GetEmailInfoBodyDataRsp body = new GetEmailInfoBodyDataRsp();
                        TableWriter.Fill(body, (Dictionary<string, object>)b);
                        account.mailBodies[body.email_id_] = body;
                    }
                }
                store.byName[account.name] = account;
            }
            if (root.ContainsKey("new_player"))
            {
                store.newPlayer = (Dictionary<string, object>)root["new_player"];
            }
            if (root.ContainsKey("rand_names"))
            {
                foreach (object n in (IEnumerable)root["rand_names"])
                {
                    store.randNames.Add((string)n);
                }
            }
            return store;
        }

        public Account FindByID(long accountID)
        {
            foreach (Account account in byName.Values)
            {
                if (account.accountID == accountID)
                {
                    return account;
                }
            }
            return null;
        }

        public bool NameTaken(string name)
        {
            foreach (Account account in byName.Values)
            {
                if (account.players.Exists(p => p.name_ == name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A new role of the account, from new_player, with a new id.</summary>
        public FullPlayerInfo NewPlayer(Account account, sbyte job, string name)
        {
            FullPlayerInfo player = new FullPlayerInfo();
            TableWriter.Fill(player, newPlayer);
            player.id_ = ++lastPlayerID;
            player.name_ = name;
            player.job_ = job;
            player.account_id_ = account.accountID;
            account.players.Add(player);
            account.lastUsedPlayerID = player.id_;
            return player;
        }
    }
}
