#!/usr/bin/env python3
"""Stand-in for a blog's XML-RPC endpoint, which cannot be had here: the four methods the plug-in
calls, storing what it receives under --dir. Binds 127.0.0.1 only; prints the port it listens on.

python3 blog_server.py --port P --blog ID --user U --password W --categories "1=News,2=Diary" --dir D
"""
import argparse
import json
import os
from xmlrpc.client import Fault
from xmlrpc.server import SimpleXMLRPCRequestHandler, SimpleXMLRPCServer


class AnyPath(SimpleXMLRPCRequestHandler):
    rpc_paths = ()


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=0)
    for name in ("--blog", "--user", "--password", "--dir"):
        parser.add_argument(name, required=True)
    parser.add_argument("--categories", default="")
    args = parser.parse_args()
    categories = dict(item.split("=", 1) for item in args.categories.split(",") if item)
    os.makedirs(args.dir, exist_ok=True)
    server = SimpleXMLRPCServer(("127.0.0.1", args.port), AnyPath, logRequests=False, use_builtin_types=True)
    port = server.server_address[1]
    posts = {}
    media = []

    def login(user, password, blog=None):
        if blog is not None and blog != args.blog:
            raise Fault(1, "Unknown blog id: %s" % blog)
        if user != args.user or password != args.password:
            raise Fault(2, "Wrong user name or password")

    def save(postid):
        with open(os.path.join(args.dir, "post%s.json" % postid), "w", encoding="utf-8") as f:
            json.dump(posts[postid], f, ensure_ascii=False, indent=1)

    def get_category_list(blog, user, password):
        login(user, password, blog)
        return [{"categoryId": key, "categoryName": name} for key, name in categories.items()]

    def new_media_object(blog, user, password, data):
        login(user, password, blog)
        media.append(data["name"])
        name = "%d-%s" % (len(media), os.path.basename(data["name"]))
        with open(os.path.join(args.dir, name), "wb") as f:
            f.write(data["bits"])
        return {"url": "http://127.0.0.1:%d/%s" % (port, name)}

    def new_post(blog, user, password, content, publish):
        login(user, password, blog)
        postid = str(len(posts) + 1)
        posts[postid] = {key: content.get(key) for key in ("title", "description", "dateCreated")}
        save(postid)
        return postid

    def set_post_categories(postid, user, password, chosen):
        login(user, password)
        if postid not in posts:
            raise Fault(3, "Unknown post: %s" % postid)
        for item in chosen:
            if item["categoryId"] not in categories:
                raise Fault(4, "Unknown category: %s" % item["categoryId"])
        posts[postid]["categories"] = [categories[item["categoryId"]] for item in chosen]
        save(postid)
        return True

    server.register_function(get_category_list, "mt.getCategoryList")
    server.register_function(new_media_object, "metaWeblog.newMediaObject")
    server.register_function(new_post, "metaWeblog.newPost")
    server.register_function(set_post_categories, "mt.setPostCategories")
    print(port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
